/*
 * Pause menu that freezes the game while shown: enabling it sets timeScale to 0 and signals
 * OnPause(true). CloseDialog restores timeScale 1 and signals OnPause(false). The static
 * isGloActive follows whether the dialog is enabled. The rank and hangar buttons set the lobby
 * panel type, start an async load of the lobby scene and close the dialog.
 */
using UnityEngine;
using System.Collections;

public class PauseDialog : MonoBehaviour {
	
	// Use this for initialization
    public static bool isGloActive = false;
	bool started;
	void Start () {
		gameObject.SetActiveRecursively(false);
		started = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
        isGloActive = true;
		Vector3 v = transform.localPosition;
		v.x = 0;
		transform.localPosition = v;
		// The first OnEnable runs before Start, so the scene's initial activation skips the pause;
		// started becomes true only after Start has hidden the dialog.
		if (!started)
			return;
		Time.timeScale = 0.0f;
		if (null != Global.PlayerInfo.GameInfo.OnPause)
			Global.PlayerInfo.GameInfo.OnPause(true);
	}
	
	void OnDisable()
	{
        isGloActive = false;
	}
	
	void OnContinueClick()
	{
		CloseDialog();
	}
	
	void OnRankClick()
	{
		Debug.LogWarning("OnRankClick");
		Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Ranking;
		StartCoroutine(LoadScene("RenewalLobbyScene"));
		CloseDialog();
	}
	
	void OnHangarClick()
	{
		Debug.LogWarning("OnHangarClick");
		Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;
		StartCoroutine(LoadScene("RenewalLobbyScene"));
		CloseDialog();
	}
	
	IEnumerator LoadScene(string scenename)
	{
		AsyncOperation async = Application.LoadLevelAsync(scenename);
		while(!async.isDone)
		{
			
			yield return null;
		}
		Debug.Log("Loading complete");
		Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;
	}
	
	void CloseDialog()
	{
		Time.timeScale = 1.0f;
		gameObject.SetActiveRecursively(false);
      
        if (null != Global.PlayerInfo.GameInfo.OnPause)
            Global.PlayerInfo.GameInfo.OnPause(false);
    }
}
