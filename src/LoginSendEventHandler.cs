/*
 * Drives the login screen: Start prefills the id field from LocalUserID, and a click shows a
 * loading panel and wait display, disables the button and, 0.2 seconds later, runs LoginPC.
 * LoginPC takes the typed id, stores it, builds a REQ_AUTH with token, version, friend list and
 * device details and hands it to QUseNetworkHelper.SendAuth. LoadScene is a coroutine that loads a
 * scene asynchronously while animating dots on infoMsg, and SystemInfoInit fills a panel of labels
 * with SystemInfo values.
 */
using UnityEngine;
using System.Collections;
using System.Text;
public class LoginSendEventHandler : MonoBehaviour {
    public GameObject systemMassagePanel;
    public GameObject SysInfo;
    public GameObject InputObj;
	public UILabel infoMsg;

	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		// Prefilled only when InputObj has a child named UILabel carrying a UILabel component.
		Transform labelTransform = InputObj.transform.FindChild("UILabel");
		if(labelTransform!=null)
		{
			UILabel label = labelTransform.GetComponent<UILabel>();
			if(label!=null)
			{
				label.text = LocalUserID.Get.m_szUserID;
			}
		}
		if (Application.platform == RuntimePlatform.Android)
			KakaoManager.Get.Init();
	}
	
	// Update is called once per frame
	void Update () {
        	
		}

    void LoginPC() {

        // Does nothing when the label child is missing, so no request is sent in that case.
        Transform labelTransform = InputObj.transform.FindChild("UILabel");
        if (labelTransform != null) {
			// InfoMSG(4) is called as soon as the child exists, even if it lacks a UILabel
			// component.
			KakaoManager.Get.InfoMSG(4);
            UILabel label = labelTransform.GetComponent<UILabel>();
            if (label != null) {
                REQ_AUTH req_auth = new REQ_AUTH();
                // One typed value becomes LocalUserID's id, the player's UserID and the request's
                // userid in one chained assignment; Start reads that same m_szUserID field.
                req_auth.userid = LocalUserID.Get.m_szUserID = Global.PlayerInfo.UserID = label.text;
				
                LocalUserID.Get.SaveInfo();
                
                req_auth.kakaotoken = Global.PlayerInfo.KakaoToken;
                req_auth.clientversion = Global.ClientInfo.Version;
				
				
				QKakaoDummyMgr.Get.SendFriendInfo();
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				
				
				// Joins friend ids with commas, skipping the player's own id; with friends a, me
				// and b and UserID me this yields a,b after the trailing comma is cut.
				string uid = Global.PlayerInfo.UserID;
				foreach (FriendData data in Global.PlayerInfo.FriendInfo.FriendDataList) {
					if ( string.Compare ( uid, data.FriendID ) == 0 ) continue;
					sb.AppendFormat ("{0},", data.FriendID);
				}
				
				if ( sb.Length > 0 ) {
					sb.Length = sb.Length - 1;
				}
				
				req_auth.friends = sb.ToString ();
				
				req_auth.devicename = SystemInfo.deviceModel;
				req_auth.osinfo = SystemInfo.operatingSystem;
                req_auth.appid = "1";
                req_auth.macaddr = string.Empty;

                infoMsg.text = "...";
                // Runs right before SendAuth, after every request field has been filled.
                yidongManager.Instance.Init();
                QUseNetworkHelper.Get.SendAuth(req_auth);
            }
        }
    }

	void OnClick () {
		
				UICamera cam = Object.FindObjectOfType<UICamera> ();
			// Creates the loading panel only once under the camera: a later click finds the child
			// named loading and skips the instantiation.
			if (null == cam.transform.FindChild ("loading")) {
					// Loaded from Resources at Prefabs/LoadingUIPanel and named loading so the
					// check above finds it on the next click.
					GameObject obj = (GameObject)Instantiate (Resources.Load ("Prefabs/LoadingUIPanel"));
					obj.name = "loading";
					obj.transform.parent = cam.transform;
					obj.transform.localPosition = new Vector3 (0, 0, -59);
					obj.transform.localScale = new Vector3 (1, 1, 1);
		}
		WaitNetworkMgr.Get.Show("LOGIN_PROCESS");
        Invoke("LoginPC", 0.2f);
        GetComponent<UIButton>().enabled = false;
       
    }


    /// <summary>
    /// Polls the async load every 0.1 seconds, rewriting infoMsg each time with the base text plus
    /// 0 to 4 dots; tick goes 1, 2, 3, 4, 0 and repeats.
    /// </summary>
    IEnumerator LoadScene(string scenename)
    {
        int tick = 0;
        AsyncOperation async = Application.LoadLevelAsync(scenename);
        while (!async.isDone)
        {

			infoMsg.text = "开始初始化场景...";
            tick++;
            tick %= 5;
            for (int i = 0; i < tick; ++i)
            {
				infoMsg.text += ".";
            }
           


            yield return new WaitForSeconds(0.1f);
        }
			
        Debug.Log("Loading complete");
    }

    /// <summary>
    /// Each of 24 named children of SysInfo gets its UILabel text set to the property name, a colon
    /// and the matching SystemInfo value.
    /// </summary>
    void SystemInfoInit()
    {
        Transform temp1 = SysInfo.transform.FindChild("operatingSystem");
        temp1.gameObject.GetComponent<UILabel>().text = "operatingSystem : " + SystemInfo.operatingSystem;

        Transform temp2 = SysInfo.transform.FindChild("processorType");
        temp2.gameObject.GetComponent<UILabel>().text = "processorType : " + SystemInfo.processorType;

        Transform temp3 = SysInfo.transform.FindChild("processorCount");
        temp3.gameObject.GetComponent<UILabel>().text = "processorCount : " + SystemInfo.processorCount;

        Transform temp4 = SysInfo.transform.FindChild("systemMemorySize");
        temp4.gameObject.GetComponent<UILabel>().text = "systemMemorySize : " + SystemInfo.systemMemorySize;

        Transform temp5 = SysInfo.transform.FindChild("graphicsMemorySize");
        temp5.gameObject.GetComponent<UILabel>().text = "graphicsMemorySize : " + SystemInfo.graphicsMemorySize;

        Transform temp6 = SysInfo.transform.FindChild("graphicsDeviceName");
        temp6.gameObject.GetComponent<UILabel>().text = "graphicsDeviceName : " + SystemInfo.graphicsDeviceName;

        Transform temp7 = SysInfo.transform.FindChild("graphicsDeviceVendor");
        temp7.gameObject.GetComponent<UILabel>().text = "graphicsDeviceVendor : " + SystemInfo.graphicsDeviceVendor;

        Transform temp8 = SysInfo.transform.FindChild("graphicsDeviceID");
        temp8.gameObject.GetComponent<UILabel>().text = "graphicsDeviceID : " + SystemInfo.graphicsDeviceID;

        Transform temp9 = SysInfo.transform.FindChild("graphicsDeviceVendorID");
        temp9.gameObject.GetComponent<UILabel>().text = "graphicsDeviceVendorID : " + SystemInfo.graphicsDeviceVendorID;

        Transform temp10 = SysInfo.transform.FindChild("graphicsDeviceVersion");
        temp10.gameObject.GetComponent<UILabel>().text = "graphicsDeviceVersion : " + SystemInfo.graphicsDeviceVersion;

        Transform temp11 = SysInfo.transform.FindChild("graphicsShaderLevel");
        temp11.gameObject.GetComponent<UILabel>().text = "graphicsShaderLevel : " + SystemInfo.graphicsShaderLevel;

        Transform temp12 = SysInfo.transform.FindChild("graphicsPixelFillrate");
        temp12.gameObject.GetComponent<UILabel>().text = "graphicsPixelFillrate : " + SystemInfo.graphicsPixelFillrate;

        Transform temp13 = SysInfo.transform.FindChild("supportsShadows");
        temp13.gameObject.GetComponent<UILabel>().text = "supportsShadows : " + SystemInfo.supportsShadows;

        Transform temp14 = SysInfo.transform.FindChild("supportsRenderTextures");
        temp14.gameObject.GetComponent<UILabel>().text = "supportsRenderTextures : " + SystemInfo.supportsRenderTextures;

        Transform temp15 = SysInfo.transform.FindChild("supportsImageEffects");
        temp15.gameObject.GetComponent<UILabel>().text = "supportsImageEffects : " + SystemInfo.supportsImageEffects;

        Transform temp16 = SysInfo.transform.FindChild("supportedRenderTargetCount");
        temp16.gameObject.GetComponent<UILabel>().text = "supportedRenderTargetCount : " + SystemInfo.supportedRenderTargetCount;

        Transform temp17 = SysInfo.transform.FindChild("deviceUniqueIdentifier");
        temp17.gameObject.GetComponent<UILabel>().text = "deviceUniqueIdentifier : " + SystemInfo.deviceUniqueIdentifier;

        Transform temp18 = SysInfo.transform.FindChild("deviceName");
        temp18.gameObject.GetComponent<UILabel>().text = "deviceName : " + SystemInfo.deviceName;

        Transform temp19 = SysInfo.transform.FindChild("deviceModel");
        temp19.gameObject.GetComponent<UILabel>().text = "deviceModel : " + SystemInfo.deviceModel;

        Transform temp20 = SysInfo.transform.FindChild("supportsAccelerometer");
        temp20.gameObject.GetComponent<UILabel>().text = "supportsAccelerometer : " + SystemInfo.supportsAccelerometer;

        Transform temp21 = SysInfo.transform.FindChild("supportsGyroscope");
        temp21.gameObject.GetComponent<UILabel>().text = "supportsGyroscope : " + SystemInfo.supportsGyroscope;

        Transform temp22 = SysInfo.transform.FindChild("supportsLocationService");
        temp22.gameObject.GetComponent<UILabel>().text = "supportsLocationService : " + SystemInfo.supportsLocationService;

        Transform temp23 = SysInfo.transform.FindChild("supportsVibration");
        temp23.gameObject.GetComponent<UILabel>().text = "supportsVibration : " + SystemInfo.supportsVibration;

        Transform temp24 = SysInfo.transform.FindChild("deviceType");
        temp24.gameObject.GetComponent<UILabel>().text = "deviceType : " + SystemInfo.deviceType;
    }
}
