/*
 * Plain holder pairing an int key and a string key with an untyped value.
 */
using System.Xml.Serialization;

#region HelpClasses
public class ObjWithKey
{
    public int    ikey;
    public string skey;
    public object val;
}
#endregion
