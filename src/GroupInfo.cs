/*
 * Lazily created singleton that holds the player's group data and the group penalty time.
 */
using System;

public class GroupInfo
{
	private static GroupInfo instance;
	public static GroupInfo Instance
	{
		get
		{
			if (instance == null) instance = new GroupInfo();
			return instance;
		}
	}

	public DateTime		GroupPanalty;
	public GroupData groupData;

    public void SetGroupData(RES_GROUP_INFO res_group_info)
    {
		// A null response clears the group and the player's GroupID. Otherwise the existing
		// GroupData is reused, or created, and then filled from the response.
		if(res_group_info == null) 
		{
			groupData = null;
			Global.PlayerInfo.GroupID = string.Empty;		// 단장의 그룹아이디로 체크하기 위함.
			return;
        }
		
		if(groupData == null) groupData = new GroupData();
        groupData.SetGroupInfo(res_group_info);
    }
}
