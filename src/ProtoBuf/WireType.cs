/*
 * Values 0 to 5 follow protobuf wire numbering; None (-1) and SignedVariant (8) lie outside the
 * three-bit range.
 */
namespace ProtoBuf
{
	
	
	public enum WireType
	{
		
		None = -1,
		
		Variant,
		
		Fixed64,
		
		String,
		
		StartGroup,
		
		EndGroup,
		
		Fixed32,
		
		SignedVariant = 8
	}
}
