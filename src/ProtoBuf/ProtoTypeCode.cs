/*
 * Values 0 to 18 follow System.TypeCode numbering, with Unknown at 1 and String at 18; types
 * outside that enum start at 100.
 */
namespace ProtoBuf
{
	internal enum ProtoTypeCode
	{
		
		Empty,
		
		Unknown,
		
		Boolean = 3,
		
		Char,
		
		SByte,
		
		Byte,
		
		Int16,
		
		UInt16,
		
		Int32,
		
		UInt32,
		
		Int64,
		
		UInt64,
		
		Single,
		
		Double,
		
		Decimal,
		
		DateTime,
		
		String = 18,
		
		TimeSpan = 100,
		
		ByteArray,
		
		Guid,
		
		Uri,
		
		Type
	}
}
