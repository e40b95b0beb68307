/*
 * Per-type serializer contract: Write sends a value to a ProtoWriter, Read takes a value and a
 * ProtoReader and returns an object, and ExpectedType names the handled type.
 */
using System;

namespace ProtoBuf.Serializers
{
	internal interface IProtoSerializer
	{
		System.Type ExpectedType { get; }
		void Write(object value, ProtoWriter dest);
		object Read(object value, ProtoReader source);
		bool RequiresOldValue { get; }
		bool ReturnsValue { get; }
	}
}
