/*
 * TimeSpan units numbered from Days 0 to Ticks 5; MinMax stands apart at 15.
 */
namespace ProtoBuf.Meta
{
	internal enum TimeSpanScale
	{
		
		Days,
		
		Hours,
		
		Minutes,
		
		Seconds,
		
		Milliseconds,
		
		Ticks,
		
		MinMax = 15
	}
}
