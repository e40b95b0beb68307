/*
 * Builds a nearby-friend entry from a ServerUserData by copying its fields. It then looks up the
 * user's city and country in NearByInfo's nearby list by matching ids.
 */
using UnityEngine;

public class FriendNearData : FriendData {
	
	public FriendNearData(ServerUserData data)
	{
		if (data != null) {
            headImg = data.headImg;
			preDistance = data.preDistance;
			curDistance = 0;
			nick = data.nick;
            userId = data.userId;
            topScore = data.highScore;
            role = data.role;
            pet = data.pet;

            bool searched = false;

			if(SingleTon<NearByInfo>.Instance.nearByData != null && SingleTon<NearByInfo>.Instance.nearByData.mNearByDataInfo !=null)
			{
				NearByUserData[] userlist = SingleTon<NearByInfo>.Instance.nearByData.mNearByDataInfo.mNearByUserInfo;
				if(userlist != null )
				{
					for(int i=0;i<userlist.Length;i++)
					{
						// playerId is compared as a string against userId. The first match wins,
						// and city and country are joined with no separator.
						if(userId.Equals(userlist[i].playerId.ToString()))
						{
							searched = true;
                            location = userlist[i].mNearByPosition.city + userlist[i].mNearByPosition.country;
							break;
						}
					}
				}
			}
			
			// A missing list or an unmatched id falls back to the fixed "未知" label.
			if(!searched)
			{
				location = "未知";
			}
			
		}
		else
		{
			Debug.LogError("Server User Data is null..");
		}
	}


}
