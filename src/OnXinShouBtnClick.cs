/*
 * A click acts only while XinShouManager's Step is 1: it advances Step to 2, adds 50 Core,
 * refreshes the bottom UI, destroys the parent object, then calls SetJuQing with the new step.
 */
using UnityEngine;

public class OnXinShouBtnClick : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void OnClick()
    {
        if (XinShouManager.Instance.Step == 1)
        {
            XinShouManager.Instance.Step++;
            Global.PlayerInfo.Core += 50;
            QUseNetworkHelper.Get.BottomUIUpdate();
            Destroy(transform.parent.gameObject);
            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, XinShouManager.Instance.OnStep2);
        }
    }
}
