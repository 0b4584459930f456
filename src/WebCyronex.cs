/*
 * Shows an in-game web view for a portal page. Start installs WebMediator, and ActivateWebView
 * loads a URL built from account and device values, then fits the view between two marker children
 * seen by the UI camera. DeactivateWebView hides the view and blanks the page. While the view is
 * visible, Update calls ProcessMessages every frame.
 */
using UnityEngine;

public class WebCyronex : MonoBehaviour
{
    public string OpenUrl = "http://m.gameportal.example";
	void Start () 
	{
        WebMediator.Install();		
	}

    void Update()
    {
        if (WebMediator.IsVisible())
        {
            ProcessMessages();
        }
    }

    public void ActivateWebView()
    {

        string tmpOSID = "20";
        string tmpDevice = AOSSubSystemManager.Get.GetMacAddress();
        string tmpReqType = "1"; //웹투게더 연동시 ‘1’로 정의
        string tmpPlatformCode = "7";  //웹투게더 연동시 ‘7’로 정의        

        // Fills nine placeholders; the player's UserID goes into both appID and nick.
        string url = string.Format("https://m.gameportal.example/?gameCode={0}&requestType={1}&authToken={2}&userNo={3}&appID={4}&deviceID={5}&osID={6}&platformCode={7}&nick={8}",
               Global.AccountInfo.Gamecode, tmpReqType, Global.AccountInfo.WMAuth, Global.AccountInfo.WMGuid, Global.PlayerInfo.UserID, tmpDevice, tmpOSID, tmpPlatformCode, Global.PlayerInfo.UserID);

        WebMediator.LoadUrl(url);


        // Expects child objects named WebLeftTop and WebRightBottom.
        Transform webleftTOP = transform.FindChild("WebLeftTop");
        Transform webrightBottom = transform.FindChild("WebRightBottom");
        Camera uiCamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
        if (uiCamera != null)
        {
            Vector3 screenPos = uiCamera.WorldToScreenPoint(webleftTOP.position);
            Vector3 screenPos1 = uiCamera.WorldToScreenPoint(webrightBottom.position);
            // Margins are measured inward from each screen edge. Screen y grows upward, so top is
            // Screen.height minus the top-left marker's y, and bottom is the bottom-right marker's
            // y. For example, on a 1280×720 screen with markers at (100,650) and (1180,50), the
            // margins are 100, 70, 100 and 50.
            int left = (int)screenPos.x;
            int top = (int)(Screen.height - screenPos.y);
            int right = (int)(Screen.width - screenPos1.x);
            int bottom = (int)(screenPos1.y);
            WebMediator.SetMargin(left, top, right, bottom);
            WebMediator.Show();
        }        
    }

    public void DeactivateWebView()
    {
        WebMediator.Hide();
        WebMediator.LoadUrl("about:blank");  // hack to stop audio from continuing to play
    }

    void ProcessMessages()
    {
    }
}
