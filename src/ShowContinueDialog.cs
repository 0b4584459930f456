/*
 * Each frame hides this object once every unlocked main ship is in UsedMainShip; clicking shows
 * targetDialog and hides the parent object.
 */
using UnityEngine;

public class ShowContinueDialog : MonoBehaviour {

	public ContinueGameDialog targetDialog;

	// Update is called once per frame
	void Update () {
		foreach(MainShipInfo mInfo in Global.PlayerInfo.Inventory.MainShipList ) {
			if ( mInfo.IsLocked ) continue;
			if ( Global.PlayerInfo.GameInfo.UsedMainShip.Contains (
				mInfo.Detail.PlaneType
				) ) continue;
			
			return;
		}
		
		transform.gameObject.SetActiveRecursively (false);
	}
	
	void OnClick () {
		targetDialog.ShowDialog ();
		transform.parent.gameObject.SetActiveRecursively (false);
	}
}
