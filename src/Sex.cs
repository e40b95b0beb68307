/*
 * Protobuf contract enum with two values, Boy 0 and Girl 1.
 */
using ProtoBuf;

	[global::ProtoBuf.ProtoContract]
	public enum Sex
	{
		Boy,
		Girl
	}
