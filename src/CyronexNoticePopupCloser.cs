/*
 * Clicking hides the parent popup and turns off the WebCyronex web view, the counterpart of
 * CyronexNoticePopup.ShowPopup. A missing object or component just skips that step.
 */
using UnityEngine;

public class CyronexNoticePopupCloser : MonoBehaviour {

	public GameObject WebCyronexObject;
        
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    }

    void OnClick()
    {
        NGUITools.SetActive(transform.parent.gameObject, false);
		
		if (WebCyronexObject != null)
		{
			WebCyronex cyronexWeb = WebCyronexObject.GetComponent<WebCyronex>();
			if (cyronexWeb != null)
			{
				cyronexWeb.DeactivateWebView();
			}
		}
	}
}
