/*
 * Passes a click on this row to the object named CommunityPanelPrefab by sending OnRecvClickEvent
 * with this GameObject, so the receiver can read msg_data from it.
 */
using UnityEngine;

public class CommunityRecvEventHandler : MonoBehaviour {

	private GameObject CommunityPanel;
	public MsgData msg_data	= new MsgData();

	// Use this for initialization
	void Start () {
		CommunityPanel = GameObject.Find("CommunityPanelPrefab");
	}
	
	// Update is called once per frame
	void Update () {
	
	}	
	void OnClick() {
		if (null != CommunityPanel) {
			CommunityPanel.SendMessage("OnRecvClickEvent",gameObject);	
		}		
	}
}
