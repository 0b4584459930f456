/*
 * Shows the player's Core value in the child named "Label", found once in Start; UpdateCore
 * refreshes it and does nothing without the label or player info.
 */
using UnityEngine;

public class StoreCoreView : MonoBehaviour 
{
    UILabel label;
    
	// Use this for initialization
	void Start ()
	{
	    Transform trans = transform.FindChild("Label");
        if (null != trans)
        {
	        label = trans.gameObject.GetComponent<UILabel>();
        }

        UpdateCore();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    public void UpdateCore()
    {
        if (null != label && null != Global.PlayerInfo)
        {
            label.text = Global.PlayerInfo.Core.ToString();
        }
    }
}
