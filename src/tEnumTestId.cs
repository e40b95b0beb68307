/*
 * Byte-backed protobuf enum: None 0, items 1 to 5, Max 255, the byte maximum.
 */
using ProtoBuf;

	[global::ProtoBuf.ProtoContract]
	public enum tEnumTestId : byte
	{
		None,
		Item_1 = 1,
		Item_2 = 2,
		Item_3 = 3,
		Item_4 = 4,
		Item_5 = 5,
		Max = 255
	}
