/// <summary>
/// No editor-only guard surrounds it, so it is compiled into player builds too.
/// </summary>
public interface SynInspInterface
{
	/// <summary>
	/// 同步Editor界面的序列化内容到MonoBehaviour类成员
	/// </summary>
	void Editor_SynInspector();	
}
