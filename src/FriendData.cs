/*
 * Holds one friend's ID, name, ranking, invite flags and profile image, plus a group-invite
 * penalty timer; score data is looked up by FriendID on each read.
 */
using UnityEngine;
using P31;
using System;

public class FriendData 
{
	public string FriendID;
	public string szName;
	public int nRanking;
	public bool bSendInvite;
	public bool bDownloadImage;
	public Texture2D KakaoImage;
	public string ProfileImageUrl;
	public bool bSendGroupInvite;
	int _groupInvitePaneltyTime_Second;
	public int groupInvitePaneltyTime
	{
		get
		{
			return _groupInvitePaneltyTime_Second;
		}
		set
		{
			// Stamps local time now, so setting 60 at 12:00:00 makes GroupInvitePaneltyEndTime
			// 12:01:00.
			_groupInvitePaneltyTime_Second = value;
			resGroupInviteTime = System.DateTime.Now;
			
		}
	}
	public DateTime resGroupInviteTime = new DateTime();
	public System.DateTime GroupInvitePaneltyEndTime
	{
		get
		{
			DateTime endTime = resGroupInviteTime;
			endTime = endTime.AddSeconds(_groupInvitePaneltyTime_Second);
			return endTime;
		}
	}
	
	
	
	public ScoreData scoreData
	{
		get 
		{
			return Global.PlayerInfo.GetScoreData(FriendID);
		}
	}
		
}
