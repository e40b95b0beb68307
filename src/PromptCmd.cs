using UnityEngine;

/// <summary>
/// One queued in-game prompt: type, text, display time, delay before showing, an int parameter and
/// a sound.
/// </summary>
public class PromptCmd
{
    //提示类型
    public ePromptInGame promptType;
    //提示字符串
    public string promptStr;
    //提示时间
    public float promptTime;
    //提示延时显示的时间
    public float promptDelayTime;
    //提示参数
    public int promptParameter;
    //提示音效
    public Sound promptSound;
}
