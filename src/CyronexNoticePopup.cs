/*
 * ShowPopup activates the popup and then turns on the web view of the WebCyronex component on
 * WebCyronexObject, skipping that step when either is missing.
 */
using UnityEngine;

public class CyronexNoticePopup : MonoBehaviour {

	public GameObject WebCyronexObject;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
	
    public void ShowPopup()
    {
        NGUITools.SetActive(gameObject, true);

		if (WebCyronexObject != null)
		{
			WebCyronex cyronexWeb = WebCyronexObject.GetComponent<WebCyronex>();
			if (cyronexWeb != null)
			{
				cyronexWeb.ActivateWebView();
			}
		}
    }
}
