/*
 * Message length prefix: none, a base-128 varint, or four fixed bytes in either byte order.
 */
namespace ProtoBuf
{
	public enum PrefixStyle
	{
		
		None,
		
		Base128,
		
		Fixed32,
		
		Fixed32BigEndian
	}
}
