/*
 * Handler signature receiving a sender and a TypeFormatEventArgs.
 */
namespace ProtoBuf.Meta
{
	public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
