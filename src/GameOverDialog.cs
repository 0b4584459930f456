/*
 * Hides the target panel on Start; OnShowDialog returns to LoadingScene when no access token
 * exists, otherwise shows the panel and records the current main ship's plane type as used.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {

	public UIPanel targetPanel;

	// Use this for initialization
	void Start () {
		targetPanel.gameObject.SetActiveRecursively( false );
		targetPanel.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnShowDialog() {

		if (string.IsNullOrEmpty (Global.AccountInfo.AccessToken)) {
			Application.LoadLevel("LoadingScene");
			return;
		}

		targetPanel.gameObject.SetActiveRecursively( true );
		targetPanel.enabled = true;
		
		Global.PlayerInfo.GameInfo.UsedMainShip.Add ( Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType );
		
	}
}
