/*
 * Drives an embedded web view for coupons: Start installs the mediator, ActivateWebView loads a
 * page keyed by the player's token, fits it to a region of the UI camera and shows it, and Update
 * polls and logs one pending message per frame while the view is visible.
 */
using UnityEngine;

public class CouponBrowser : MonoBehaviour
{
#region private membervariables

#endregion

// --- MonoBehaviours ---

#region private monobehaviourmethods

	private void Start()
	{
		WebMediator.Install();
	}

	private void Update()
	{
		if (WebMediator.IsVisible())
		{
			ProcessMessages();
		}
	}

#endregion

// --- Public API ---

#region public apimethods

	public void ActivateWebView()
	{
		System.Text.Encoding enc = System.Text.Encoding.Default;
		// The token's bytes in the platform default encoding are Base64-encoded and then appended
		// as the key query value.
		byte[] sourceBytes = enc.GetBytes (Global.PlayerInfo.KakaoToken);
		string key = System.Convert.ToBase64String (sourceBytes);

		string url = "https://m.coupon.example:8088/m/coupon/airhunter/form?key="+key;
		WebMediator.LoadUrl(url);

		Camera mainCamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
		// Margins and Show run only when a camera component is found; otherwise the URL is loaded
		// but the view stays hidden.
		if (mainCamera != null)
		{
			// get margin
			Vector3 topLeft = mainCamera.WorldToScreenPoint(new Vector3(-0.667f, 0.878f, 0.0f));
			Vector3 bottomRight = mainCamera.WorldToScreenPoint(new Vector3(0.667f, -1.0f, 0.0f));
			
			int left = (int)topLeft.x;
			// Screen points have their origin at the bottom left, so top and right are measured
			// from the screen height and width; with a 1080-high screen and topLeft.y of 1000, top
			// is 80.
			int top = (int)(Screen.height - topLeft.y);
			int right = (int)(Screen.width - bottomRight.x);
			int bottom = (int)bottomRight.y;
			
			WebMediator.SetMargin(left, top, right, bottom);
			WebMediator.Show();
		}
	}

	public void DeactivateWebView()
	{
		WebMediator.Hide();
		// Loading a blank page after hiding replaces the coupon page, so the next activation
		// starts from a fresh load.
		WebMediator.LoadUrl("about:blank");
	}

#endregion

// --- Private API ---

#region private apimethod

	private void ProcessMessages()
	{
		WebMediatorMessage message = WebMediator.PollMessage();
		if (message == null)
		{
			return;
		}
		Debug.Log("Coupon ProcessMessages : " + message.path.ToString());
	}

#endregion
}
