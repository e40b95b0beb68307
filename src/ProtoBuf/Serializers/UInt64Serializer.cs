/*
 * protobuf-net serializer for ulong values, read and written through ProtoReader.ReadUInt64 and
 * ProtoWriter.WriteUInt64. ReturnsValue is true, which tells callers to store what Read returns;
 * the incoming value parameter is ignored.
 */
using ProtoBuf.Meta;
using System;
namespace ProtoBuf.Serializers
{
    internal sealed class UInt64Serializer : IProtoSerializer
    {
        private static readonly System.Type expectedType = typeof(ulong);

        public UInt64Serializer(ProtoBuf.Meta.TypeModel model) { }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public System.Type ExpectedType { get { return expectedType; } }

        public object Read(object value, ProtoReader source) { return source.ReadUInt64(); }
        public void Write(object value, ProtoWriter dest) { ProtoWriter.WriteUInt64((ulong)value, dest); }
    }
}
