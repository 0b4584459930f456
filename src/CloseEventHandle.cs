using UnityEngine;

public class CloseEventHandle : MonoBehaviour {
	
	public GameObject SysMsgPanel;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		SysMsgPanel.SetActiveRecursively(false);
	}
}
