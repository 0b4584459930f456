/*
 * Forwards a bottom-menu button click to the CommonBottomMenu found by tag, using the eventType
 * set in the inspector, and advances XinShouManager when it is at step 7.
 */
using UnityEngine;

public class CommonBottomEventHandler : MonoBehaviour
{
	public CommonBottomMenu.EventType eventType = CommonBottomMenu.EventType.Event_CoreBuy;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnClick ()
	{
		
		GameObject obj = GameObject.FindWithTag ("UI_CommonBottomMenu");
		if (null != obj) {
			CommonBottomMenu _CommonBottomMenu = obj.GetComponent <CommonBottomMenu> ();
			if (_CommonBottomMenu != null) {
				_CommonBottomMenu.OnClickEvent (eventType);
			}
		}
		// Only step 7 reacts: the step becomes 8 and is passed to JuQingManager.SetJuQing with
		// OnStep8 as its callback, and then the object named XinShou is destroyed.
		if (XinShouManager.Instance.Step == 7) {
			XinShouManager.Instance.Step ++;//8
			JuQingManager.Instance.SetJuQing (XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep (XinShouManager.Instance.OnStep8));
			Destroy (GameObject.Find ("XinShou"));
		}
	}
}
