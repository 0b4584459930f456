/*
 * Clicking starts the event through the EventStartAndReady component on myEventStartAndReady.
 * Update, as in the buy-item handler, clears Label_Star whenever the ticket quantity changes.
 */
using UnityEngine;

public class EventHandlerGotoGame : MonoBehaviour
{
	public GameObject myEventStartAndReady;
	public UILabel Label_Star;

	int StarCount;

	void Start()
	{
	}
	
	void Update()
	{
		if (Global.PlayerInfo.GameTicket.Quantity != StarCount)
		{
			StarCount = Global.PlayerInfo.GameTicket.Quantity;
			Label_Star.text = string.Empty;
		}
	}
	
	void OnClick()
	{
		if (myEventStartAndReady != null)
		{
			EventStartAndReady myEventStartAndReadyScript = myEventStartAndReady.transform.GetComponent<EventStartAndReady>();
			myEventStartAndReadyScript.StartEvent();
		}
	}
}
