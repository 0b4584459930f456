/*
 * Scrolls the first entry of the static messages array as a ticker, starting the label at a fixed
 * x and moving it 2 local units left each frame.
 */
using UnityEngine;

public class AnnouncementPanel : MonoBehaviour {

	[SerializeField] private UILabel message;

	public static SystemNoticeInfo[] messages;

	void Start () {
		if( messages != null && messages.Length > 0 )
		{
			gameObject.SetActive( true );
			message.text = messages[ 0 ].message;
			Vector3 pos = message.transform.localPosition;
			pos.x = 362.1846f;
			message.transform.localPosition = pos;
		}
	}

	void Awake()
	{
	}
	
	void Update () {

		Vector3 pos = message.transform.localPosition;
		pos.x -= 2;
		message.transform.localPosition = pos;

		Bounds bound = NGUIMath.CalculateAbsoluteWidgetBounds( message.transform );

		// Once the label's right edge in world space passes -0.7, the text has left view, so the
		// panel hides itself.
		if( bound.max.x < -0.7f )
		{
			gameObject.SetActive( false );
		}

	}
}
