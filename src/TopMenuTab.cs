using UnityEngine;

public class TopMenuTab : MonoBehaviour {	
	
	public TopMenuEvent.TopMenuPanelType panelType;
	// Use this for initialization
	void Start () {
	}
}
