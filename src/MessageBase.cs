/*
 * Copies the common fields of a parsed server reply out of a Hashtable. Each key is optional, and
 * a missing key leaves its field null.
 */
using System.Collections;
public class MessageBase
{
	public string msg;			//信息
	public Hashtable data;		//数据
    public ArrayList dataList;  //数据
	public string server_time;	//服务器时间
	public string ret;			//返回类型码
	public string error_code;	//返回错误码
    public MessageBase(Hashtable ht)
    {
        if (ht.ContainsKey ("msg")) {
			msg=ht ["msg"].ToString ();
		}
		// A Hashtable payload goes to data and an ArrayList payload to dataList. A payload of any
		// other type sets neither field.
		if (ht.ContainsKey ("data")) {
            if (ht["data"] is Hashtable)
            {
                data = (Hashtable)ht["data"];
            }
            else if (ht["data"] is ArrayList)
            { dataList=(ArrayList)ht["data"]; }
			}
		if (ht.ContainsKey ("server_time")) {
			server_time=ht ["server_time"].ToString ();
		}
		if (ht.ContainsKey ("ret")) {
			ret=ht ["ret"].ToString ();
		}
		if (ht.ContainsKey ("error_code")) {
			error_code=ht ["error_code"].ToString ();
		}
    }
}
