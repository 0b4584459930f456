/*
 * Clicking hides the parent popup object; unlike the client cancel button, it sends no request.
 */
using UnityEngine;

public class ServerVersionUpdatePopupCloser : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		NGUITools.SetActive(transform.parent.gameObject, false);
	}
}
