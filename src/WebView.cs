using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UniWebViewEdgeInsets
{
    public int top = 0;
    public int left = 0;
    public int bottom = 0;
    public int right = 0;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        this.top = aTop;
        this.left = aLeft;
        this.bottom = aBottom;
        this.right = aRight;
    }

    override public int GetHashCode()
    {
        // Equal insets have equal sums, so they hash alike as Equals requires. Different insets
        // with the same sum also share a hash.
        return (top + left + bottom + right).GetHashCode();
    }

    override public bool Equals(System.Object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }

        UniWebViewEdgeInsets inset = (UniWebViewEdgeInsets)obj;
        return (top == inset.top && left == inset.left && bottom == inset.bottom && right == inset.right);
    }

    public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
    {
        return inset1.Equals(inset2);
    }

    public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
    {
        return !inset1.Equals(inset2);
    }
}


public class UniWebViewHelper
{
    public static int screenHeight
    {
        get
        {

                return Screen.height;
            
        }
    }

    public static int screenWidth
    {
        get
        {
                return Screen.width;
            
        }
    }

}



public struct UniWebViewMessage
{
    public UniWebViewMessage(string rawMessage) : this()
    {
        this.rawMessage = rawMessage;

        string[] messageSplit = rawMessage.Split(new string[] { "://" }, System.StringSplitOptions.None);
        if (messageSplit.Length >= 2)
        {
            this.scheme = messageSplit[0];
            string temp = string.Empty;
            // Any further "://" pieces are joined back without the separator, so the remainder
            // holds all the text after the first scheme mark.
            for (int index = 1; index < messageSplit.Length; index++)
            {
                temp += messageSplit[index];
            }

            string[] pathArgsSplit = temp.Split(new char[] { "?"[0] });
            this.path = pathArgsSplit[0].TrimEnd(new char[] { '/' });
            this.args = new Dictionary<string, string>();
            if (pathArgsSplit.Length > 1)
            {
                string[] argsPairs = pathArgsSplit[1].Split(new char[] { "&"[0] });
                foreach (string pair in argsPairs)
                {
                    string[] argSplit = pair.Split(new char[] { "="[0] });
                    // Pairs without '=' are skipped, a repeated key keeps its last value, text
                    // after a second '=' is dropped, and only the value is unescaped.
                    if (argSplit.Length > 1)
                    {
                        args[argSplit[0]] = WWW.UnEscapeURL(argSplit[1]);
                    }
                }
            }
        }
        else
        {
            // For a message without "://", only rawMessage is set; scheme, path and args stay
            // null.
            Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
        }
    }

    public string rawMessage { get; private set; }
    public string scheme { get; private set; }
    public string path { get; private set; }
    public Dictionary<string, string> args { get; private set; }
}
