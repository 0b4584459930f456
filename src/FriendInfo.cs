/*
 * Holds a player's friends, invited friends and friendly points. FindFriend returns the first
 * friend whose FriendID matches, or the default value when none does.
 */
using System.Collections.Generic;

public class FriendInfo 
{
	public FriendInfo()
    {
		FriendDataList = new List<FriendData>();
		InviteFriendDataList = new List<FriendData>();
    }
	
	public List<FriendData> FriendDataList { get; set; }
	public List<FriendData> InviteFriendDataList { get; set; }
	
	
	public int FriendlyPoint { get; set; }
	
	public FriendData FindFriend(string id)
	{
		return FriendDataList.Find((FriendData d)=>{
			return d.FriendID == id;
		});
	}
}
