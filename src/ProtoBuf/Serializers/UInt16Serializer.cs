/*
 * protobuf-net serializer for ushort values. Read ignores the existing value and returns the
 * number it reads. Write unboxes the value as ushort before handing it to ProtoWriter, so a boxed
 * value of any other type fails the cast.
 */
using ProtoBuf.Meta;
using System;
namespace ProtoBuf.Serializers
{
    internal class UInt16Serializer : IProtoSerializer
    {
        private static readonly System.Type expectedType = typeof(ushort);

        public UInt16Serializer(ProtoBuf.Meta.TypeModel model) { }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public virtual System.Type ExpectedType { get { return expectedType; } }

        public virtual object Read(object value, ProtoReader source) { return source.ReadUInt16(); }
        public virtual void Write(object value, ProtoWriter dest) { ProtoWriter.WriteUInt16((ushort)value, dest); }
    }
}
