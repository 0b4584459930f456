/*
 * Copies the assigned text asset into this object's UILabel at Start.
 */
using UnityEngine;

public class TermsAndConditionsLabel : MonoBehaviour {
	
	public TextAsset textAsset;
	// Use this for initialization
	void Start () {
		if(null != textAsset)
		{
			gameObject.GetComponent<UILabel>().text = textAsset.text;
		}
	}
}
