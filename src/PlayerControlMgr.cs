/*
 * Spawns the player's ship from the prefab whose plane type matches the current main ship, and
 * upgrades it in place as ChangeMainShip is called. Static counters record how many upgrade calls
 * have come in; every third one moves to the next plane in a three-step row chosen by the current
 * ship type, and the new ship inherits the old one's buffs, position and a matching inventory
 * ship. Start fills ids before the first spawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerControlMgr : MonoBehaviour {
	#region Properties....
	public GameObject PlayerShip{ get; private set;}
	public List<GameObject> playerPrefabList;
	#endregion
	#region Fields..................
	/// <summary>
	/// Shared across instances and reset by CreateMainShip; planeIndex is planeCount/3, held at
	/// most 2.
	/// </summary>
	static int planeIndex;
	static int planeCount;
	/// <summary>
	/// Each row is an upgrade path whose first entry is the starting ship type it is matched by.
	/// </summary>
	MAIN_PLANE_TYPE[] plane1 = {MAIN_PLANE_TYPE.Saver1 ,MAIN_PLANE_TYPE.SkyWing1 ,MAIN_PLANE_TYPE.Saver2};
	MAIN_PLANE_TYPE[] plane2 = {MAIN_PLANE_TYPE.Saver2 ,MAIN_PLANE_TYPE.Shooter1 ,MAIN_PLANE_TYPE.SkyWing2};
	MAIN_PLANE_TYPE[] plane3 = {MAIN_PLANE_TYPE.Shooter1 ,MAIN_PLANE_TYPE.SkyWing2 ,MAIN_PLANE_TYPE.Huntress1};
	MAIN_PLANE_TYPE[] plane4 = {MAIN_PLANE_TYPE.SkyWing1,MAIN_PLANE_TYPE.Saver2,MAIN_PLANE_TYPE.Shooter1 };
	MAIN_PLANE_TYPE[] plane5 = {MAIN_PLANE_TYPE.SkyWing2,MAIN_PLANE_TYPE.Huntress1,MAIN_PLANE_TYPE.Guntress1 };
	MAIN_PLANE_TYPE[] plane6 = {MAIN_PLANE_TYPE.Huntress1,MAIN_PLANE_TYPE.Guntress1,MAIN_PLANE_TYPE.Guntress2 };
	/// <summary>
	/// Plane type to the ID passed to Inventory.FindMainShip; three types share 6.
	/// </summary>
	Dictionary<MAIN_PLANE_TYPE,int> ids = new Dictionary<MAIN_PLANE_TYPE, int>();
	static int prevPlaneIndex = 0;
	#endregion Fields..................
	#region MonoBehaviour...
	void Start () {
		ids.Add(MAIN_PLANE_TYPE.Saver1 , 1);
		ids.Add(MAIN_PLANE_TYPE.Saver2 , 2);
		ids.Add(MAIN_PLANE_TYPE.Shooter1 , 3);
		ids.Add(MAIN_PLANE_TYPE.SkyWing1 , 4);
		ids.Add(MAIN_PLANE_TYPE.SkyWing2 , 5);
		ids.Add(MAIN_PLANE_TYPE.Huntress1 , 6);
		ids.Add(MAIN_PLANE_TYPE.Guntress1 , 6);
		ids.Add(MAIN_PLANE_TYPE.Guntress2 , 6);
		
		CreateMainShip();
	}

	void Update () {
	}

	#endregion
	#region Functions...........
	
	GameObject CreateMainShip()
	{
		prevPlaneIndex = 0;
		planeIndex = 0;
		planeCount = 0;
		MainShipInfo curMainShipInfo = Global.PlayerInfo.GameInfo.CurrentMainShip;
		GameObject mainShipPrefab = playerPrefabList.Find(
			go=>go.GetComponent<PlayerBehavior>().planeType ==curMainShipInfo.Detail.PlaneType); 
		PlayerShip = Instantiate(mainShipPrefab) as GameObject;
		PlayerShip.transform.position = GameObject.Find("PlayerSpawnPos").transform.position;
		return PlayerShip;
	}
	#region Fields.............
	void ContinueGame()
	{
		GameObject go = CreateMainShip();
		BuffInfo shieldBuff = BuffInfo.AddBuff(go,BuffInfo.Buff_Type.ItemShield);
		shieldBuff.duration = 4f;
	}
	#endregion
	public bool ChangeMainShip(bool isAdd)
	{
		// A false call drops all progress but keeps the current ship.
		if (!isAdd)
		{
			planeCount = 0;
			planeIndex = 0;
			return false;
		}
		if (isAdd)
		{
			planeCount++;
			// Counts 1 and 2 give index 0, 3 to 5 give 1, 6 to 8 give 2; at 9 the index is held at
			// 2 and true is returned with no swap.
			planeIndex = planeCount/3;
		}
		if (planeIndex > 2)
		{
			planeIndex = 2;
			return true;
		}
		// Only a change of stage replaces the ship.
		if (prevPlaneIndex == planeIndex)
		{
			return false;
		}
		prevPlaneIndex = planeIndex;
		MAIN_PLANE_TYPE[] planes = null;
		if (plane1[0] == Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
		{
			planes =plane1;
		}else if (plane2[0] == Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
		{
			planes =plane2;
		}		
		else if (plane3[0] == Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
		{
			planes =plane3;
		}		
		else if (plane4[0] == Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
		{
			planes =plane4;
		}		
		else if (plane5[0] == Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
		{
			planes =plane5;
		}
		else if (plane6[0] == Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
		{
			planes =plane6;
		}
		if (planes == null)
			return false;
		Vector3 pos = PlayerShip.transform.position;
		// Unity defers this destruction to the end of the frame, so the old ship's buffs can still
		// be read below.
		DestroyObject(PlayerShip);
		
		
		
		
		GameObject nextShipPrefab = playerPrefabList.Find(
			go=>go.GetComponent<PlayerBehavior>().planeType ==planes[planeIndex]);
		BuffInfo[] oldBuffInfo = PlayerShip.GetComponents<BuffInfo>();
		PlayerShip = Instantiate(nextShipPrefab) as GameObject;
		foreach(BuffInfo oldBuf in oldBuffInfo)
		{
			BuffInfo b = BuffInfo.AddBuff(PlayerShip,oldBuf.buffType);
			b.duration = oldBuf.duration;
			b.percentage = oldBuf.percentage;
		}
		SubWeaponEquip subEquip = PlayerShip.GetComponent<SubWeaponEquip>();
		subEquip.mainShipInfo = Global.PlayerInfo.Inventory.FindMainShip(ids[planes[planeIndex]]);
		PlayerShip.transform.position = pos;
		return true;
	}
	#endregion
}
