/*
 * Clicking hides the parent popup and asks EventNoticeChecker for the next popup, which keeps the
 * notice sequence moving.
 */
using UnityEngine;

public class EventNoticePopupCloser : MonoBehaviour {

	public GameObject EventNoticeChecker;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		NGUITools.SetActive(transform.parent.gameObject, false);
		
		EventNoticeChecker script = this.EventNoticeChecker.GetComponent<EventNoticeChecker>();
		if (script != null)
		{
			script.ShowNextPopup();
		}
	}
}
