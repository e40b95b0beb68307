/*
 * Fetches the current notice configuration from the server and keeps it in static fields for the
 * rest of the game to read. RequestNotice posts an empty request, and a cached callback parses the
 * reply: the error code, an optional server time sync, then the notice text, image, time window,
 * hot area flag and the action its button performs. The image is preloaded as soon as its URL is
 * known. Activitying later uses the stored start and end times to decide whether the notice is
 * current.
 */
using UnityEngine;
using System.Collections;

public class NoticeManager
{
    public static string RequestNoticeUrl = "game/getNotice";
    static long time_noticeStart;
    static long time_noticeEnd;
    public static string noticeContent;
    static int noticeId;
    public static string noticeImageUrl;
    public static string imageOperate;
    public static string noticeTitle;
    public static string OperateInfo;
    public static string buttonDesc;

    public static NoticeOperateType noticeOperateType;
    public static NoticeOpenActivityType noticeOpenActivityType;

    public static string ProductId;
    public static bool isOpenHotArea;
    public static string strHotarea;
    public static bool isOpened=false;

    private static DelegatePesponse _RequestNoticeRequestResult;

    public static void RequestNotice()
    {
        // The callback is built once and kept in a static field, so repeated requests reuse the
        // same delegate.
        if (null == _RequestNoticeRequestResult)
        {
            _RequestNoticeRequestResult = (ht) =>
            {
				if (ht == null)
				{
					Debug.LogError("got not response from server for Notice config.");
					return;
				}
                string errCode = ht["error_code"].ToString();

                // Any error code other than "0" leaves every stored field as it was after the
                // previous reply.
                if (errCode == "0")
                {
                    if (ht.ContainsKey("server_time")) 
                    {
                        ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
                    }

				    if (ht["data"] != null)
				    {
					    Hashtable hashData = (Hashtable)ht["data"];
					    if (hashData != null)
					    {
						    Hashtable hashConfig = (Hashtable)hashData["config"];
						    if (hashConfig != null)
						    {
						        if (hashConfig.ContainsKey("content"))
						        {
							        noticeContent = hashConfig["content"].ToString();
						        }

							    noticeId = int.Parse(hashConfig["id"].ToString());
							    time_noticeStart = long.Parse(hashConfig["startTime"].ToString());
							    time_noticeEnd = long.Parse(hashConfig["endTime"].ToString());
							    imageOperate = hashConfig["imgOperate"].ToString();
							    noticeImageUrl = hashConfig["imgUrl"].ToString();
							    noticeTitle = hashConfig["title"].ToString();
							    OperateInfo = hashConfig["operateType"].ToString();
							    buttonDesc = hashConfig["buttonDesc"].ToString();					
							    strHotarea = hashConfig["hotArea"].ToString();

							    // A value that is neither "0" nor contains "1" leaves
							    // isOpenHotArea unchanged.
							    if (strHotarea == "0")
							    {
								    isOpenHotArea = false;
							    }
							    else if (strHotarea.Contains("1"))
							    {
								    isOpenHotArea = true;
							    }

							    if (!string.IsNullOrEmpty(noticeImageUrl))
							    {
								    SingletonOnAwake<ImagePreLoader>.Instance.CheckImage(GlobalConfig.SERVER_RESOURCE_URL + noticeImageUrl, null, 536, 664, false);
							    }

							    //判断操作功能
							    if(!string.IsNullOrEmpty(OperateInfo))
							    {
								    // The checks run in this order, so a value containing both
								    // "win" and "item" is treated as OpenActivity. An imgOperate
								    // value that matches no case keeps the previous
								    // noticeOpenActivityType.
								    if(OperateInfo.Contains("win"))
								    {
									    noticeOperateType = NoticeOperateType.OpenActivity;

									    switch (imageOperate)
									    {
									        case "LotteryPage":
									        {
									            noticeOpenActivityType = NoticeOpenActivityType.LotteryPage;
									            break;
									        }
									        case "CollectExchangePopUp":
									        {
									            noticeOpenActivityType = NoticeOpenActivityType.CollectExchangePopUp;
									            break;
									        }
									        case "CharacterPage":
									        {
									            noticeOpenActivityType = NoticeOpenActivityType.CharacterPage;
									            break;
									        }
									        case "NewShopPage":
									        {
									            noticeOpenActivityType = NoticeOpenActivityType.NewShopPage;
									            break;
									        }
									        case "NewPetPage":
									        {
									            noticeOpenActivityType = NoticeOpenActivityType.NewPetPage;
									            break;
									        }
									    }
									
								    }	
								    else if(OperateInfo.Contains("item"))
								    {
									    noticeOperateType = NoticeOperateType.Item;
									    // For item operations imgOperate carries the product id
									    // rather than a page name.
									    ProductId = imageOperate;
								    }
								    else if(OperateInfo.Contains("close"))
								    {
									    noticeOperateType = NoticeOperateType.Close;
								    }
								    else if(OperateInfo.Contains("noresponse"))
								    {
									    noticeOperateType = NoticeOperateType.NoResponse;
								    }
							    }
						    }
					    }
				    }
                }
            };
        }
        DelegatePesponse _DictCallback = _RequestNoticeRequestResult;
        Hashtable ht_data = new Hashtable();
        DatacontrollerMgr.ShareInstance.PostMessage(RequestNoticeUrl, _DictCallback, ht_data);
    }

	//活动是否开启
	public static bool Activitying
	{
		get 
		{
			if (SkyNet.IsOperatorVersion())
			{
				return false;
			}
			
			long curTime = ServerTime.Instance.CurrentTimeStamp;
			// Both bounds are inclusive: with start 100 and end 200, a current time of 200 returns
			// true and 201 returns false. Before any reply both times are 0, so any positive
			// timestamp yields false.
			if (time_noticeStart > curTime || time_noticeEnd < curTime)
			{ 
				return false;
			}         
			return true;
		}
	}
}
