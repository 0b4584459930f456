using UnityEngine;

public class CloseBoastUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        GameObject btn = GameObject.Find("BoastButton");
        btn.GetComponent<BoastEventHandler>().GetBoastObject().active = false;
    }
}
