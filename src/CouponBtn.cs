using UnityEngine;

public class CouponBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		GameObject browser = Global.UtilFunction.GetChild_AtLobby("CouponWebBrowser");
		if (null != browser)
		{
			browser.SetActiveRecursively(true);
			CouponBrowser oBrowser = browser.GetComponent<CouponBrowser>();
			if( null != oBrowser)
			{
				oBrowser.ActivateWebView();
			}
		}
	}
}
