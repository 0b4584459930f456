/*
 * Holds a ComunityPanel item type for other scripts to read.
 */
using UnityEngine;

public class CommunityCheckEvent : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public ComunityPanel.CommunityItemType type;
}
