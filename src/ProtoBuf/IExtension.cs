/*
 * Extension data kept as streams: writes go through BeginAppend then EndAppend with a commit flag,
 * reads through BeginQuery then EndQuery, and GetLength reports the size.
 */
using System.IO;

namespace ProtoBuf
{
	
	
	public interface IExtension
	{
		
		Stream BeginAppend();
		
		void EndAppend(Stream stream, bool commit);

		
		
		
		
		Stream BeginQuery();
		
		void EndQuery(Stream stream);

		
		
		
		int GetLength();
	}
}
