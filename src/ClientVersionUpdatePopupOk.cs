/*
 * Clicking hides the parent popup object, and nothing else follows.
 */
using UnityEngine;

public class ClientVersionUpdatePopupOk : MonoBehaviour {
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
