/*
 * Loads a scene on click: the lobby for GOTO_SHOP, the main game for RESTART; any other value only
 * logs a warning.
 */
using UnityEngine;

public class ResultEventHandler : MonoBehaviour {

	public enum EventType
	{
		GOTO_SHOP,
		RESTART,
	}

	public EventType eventType = EventType.GOTO_SHOP;

	void OnClick()
	{
		string sceneName;
		if( eventType == EventType.GOTO_SHOP )
		{
			sceneName = "RenewalLobbyScene";
		}
		else if( eventType == EventType.RESTART )
		{
			sceneName = "MainGameScene";
		}
		else
		{
			Debug.LogWarning( "EventType is not assigned" );
			return;
		}

		Application.LoadLevel( sceneName );
	}
}
