/*
 * protobuf-net serializer for uint. The model argument is unused, and RequiresOldValue is false,
 * so callers need not pass the current value. Read returns the decoded number, and Write's cast
 * needs an exactly boxed uint.
 */
using ProtoBuf.Meta;
using System;

namespace ProtoBuf.Serializers
{
    internal sealed class UInt32Serializer : IProtoSerializer
    {
        private static readonly System.Type expectedType = typeof(uint);
        public UInt32Serializer(ProtoBuf.Meta.TypeModel model) { }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }


        public System.Type ExpectedType { get { return expectedType; } }

        public object Read(object value, ProtoReader source) { return source.ReadUInt32(); }
        public void Write(object value, ProtoWriter dest) { ProtoWriter.WriteUInt32((uint)value, dest); }
    }
}
