/*
 * Handler signature receiving a sender and a LockContentedEventArgs.
 */
namespace ProtoBuf.Meta
{
	public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
