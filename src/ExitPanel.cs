/*
 * Pauses the game while this panel is open by setting Time.timeScale to 0 and calling
 * GameInfo.OnPause(true) on enable. Closing reverses both, and clicks are routed by the sender's
 * name.
 */
using UnityEngine;
using FIT.SoundManagement;

public class ExitPanel : MonoBehaviour {

    
	// pauses each time the panel opens
	void OnEnable () {
        
        Time.timeScale = 0.0f;
        if (null != Global.PlayerInfo.GameInfo && 
            null != Global.PlayerInfo.GameInfo.OnPause)
        {
            Global.PlayerInfo.GameInfo.OnPause(true);
        }
	}

	// Update is called once per frame
	void Update () {
        
	}
    void CloseSetupPanel()
    {
        Time.timeScale = 1.0f;
        if (null != Global.PlayerInfo.GameInfo &&
            null != Global.PlayerInfo.GameInfo.OnPause)
        {
            Global.PlayerInfo.GameInfo.OnPause(false);
        }
        // An object named exit is destroyed on close; any other is only deactivated, so it can be
        // enabled and pause again.
        if (gameObject.name == "exit")
        {
            Destroy(gameObject);
        }
        else 
            NGUITools.SetActive(gameObject, false);
    }

    void OnEventClick(GameObject sendObj)
    {
        switch(sendObj.name)
        {
            case "Close_Button":
                CloseSetupPanel();
                break;
            case "Exit_Button":
                // Saves PlayerPrefs before quitting so pending values are written to disk.
                PlayerPrefs.Save();
                Application.Quit();
                break;
            case "Return_Button":
                CloseSetupPanel();
                break;
        }

    }
}
