/*
 * Installs the web view at Start and opens OpenUrl; each frame the view is visible,
 * ProcessMessages runs.
 */
using UnityEngine;

public class WebNotification : MonoBehaviour {
	public string OpenUrl = "http://www.google.com";
	
	private void ActivateWebView()
	{
		WebMediator.LoadUrl(OpenUrl);
		// The second margin is half the screen height plus 12; on a 1920-pixel-high screen that is
		// 972.
		WebMediator.SetMargin(12, Screen.height / 2 + 12, 12, 12);
		WebMediator.Show();
	}
	
	private void DeactivateWebView()
	{
		WebMediator.Hide();
		WebMediator.LoadUrl("about:blank");
	}
	
	private void ProcessMessages()
	{
	}
	
	private void Start()
	{
		WebMediator.Install();
		ActivateWebView();
	}
	
	private void Update()
	{
		if (WebMediator.IsVisible())
		{
			ProcessMessages();
		}
	}
	
	private void OnGUI()
	{
	}
}
