/*
 * Which members are picked up without explicit attributes: none, public ones, or all fields.
 */
namespace ProtoBuf
{
	public enum ImplicitFields
	{
		
		None,
		
		AllPublic,
		
		AllFields
	}
}
