/*
 * Store panel behaviour: AllActive toggles the panel with its children, and any click asks
 * CommonTopMenuPrefab to switch to the hangar tab through OnTabChangeRequest.
 */
using UnityEngine;

public class StoreControl : MonoBehaviour {
   
	// Use this for initialization
	void Start ()
    {
        GameObject Obj=Global.UtilFunction.GetChild(this.gameObject,"Title");
        if(null!=Obj)
        {
            UILabel INFOLabel=Obj.GetComponent<UILabel>();
            if(null!=INFOLabel)
            {
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
	
	public void AllActive(bool bActive)
	{
		this.gameObject.SetActiveRecursively(bActive);
  
	}

	void OnEventClick(GameObject sendObj)
	{
        // The object is found by global name on each click; if it is absent, the click does
        // nothing.
        GameObject BaseObj=GameObject.Find("CommonTopMenuPrefab");
        if(null!=BaseObj)
        {
            BaseObj.SendMessage("OnTabChangeRequest",TopMenuEvent.TopMenuPanelType.Panel_Hanger);
        }

	}
} // class : StoreControl
