/*
 * Wraps a size in one unsigned 32-bit field named value.
 */
namespace FFmpeg.AutoGen
{
	public struct size_t
	{
		public uint value;
	}
}
