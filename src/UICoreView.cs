using UnityEngine;

public class UICoreView : MonoBehaviour {

    int oldCore;
    UILabel coreText;

	// Use this for initialization
	void Start () 
	{
		oldCore = -1;
	    coreText = transform.FindChild("CoreLabel").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (oldCore == Global.PlayerInfo.GameInfo.TakeCore)
            return;

        coreText.text = string.Format( "{0}", Global.PlayerInfo.GameInfo.TakeCore );
	}
}
