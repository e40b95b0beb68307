/*
 * Encoding choices for a protobuf member; Default is 0, so unset options select it.
 */
namespace ProtoBuf
{
	public enum DataFormat
	{
		
		Default,
		
		ZigZag,
		
		TwosComplement,
		
		FixedSize,
		
		Group
	}
}
