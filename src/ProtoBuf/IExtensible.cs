/*
 * Lets a type hand out its extension object, asking for one to be created when missing.
 */
namespace ProtoBuf
{
	public interface IExtensible
	{
		
		IExtension GetExtensionObject(bool createIfMissing);
	}
}
