/*
 * Shared popup that shows a message either in a button-less box, which hides itself after MaxTime
 * seconds, or in a box with OK, OK/No, or input plus OK/No controls. Callers reach the single
 * instance through Get and call SendMsg with text or a message id and an optional callback.
 * CommonMessageBoxBtn later hides the box and reports the choice through Receive. init looks up
 * the child objects lazily, so SendMsg and the input helpers also work before Start has run.
 */
using UnityEngine;

public class CommonMessageBox : MonoBehaviour
{
	public delegate void OnDelegateEvenHandler( bool isOk );
	
	private OnDelegateEvenHandler DelegateFunc = null;
	
	public enum MessageType
	{
		Message_NON,	// 버튼이 없는 메시지 박스 ( 자동으로 2초뒤 다시 사라진다. )
		Message_OK,		// OK 버튼이 있는 메시지 박스
		Message_OK_NO,	// OK, No 버튼이 있는 메시지 박스
		Message_INPUT_OK_NO,// Input, OK, No 버튼이 있는 메시지 박스
	}

	private MessageType eMsgType = MessageType.Message_NON;
	public float MaxTime = 2.0f;
	private float RunTime = 0;
	
	GameObject MBOkButton;
	GameObject MBCancelButton;
	GameObject OkButton;

	GameObject MBMessageBox;
	GameObject EmptyMessageBox;
	
	//Input control
	public GameObject inputControl;
	public UILabel inputLabel;
	public UIInput input;

	
	/// <summary>
	/// Setting the type always refreshes which buttons and input are visible.
	/// </summary>
	public MessageType MsgType { get { return eMsgType; } set { eMsgType = value; ResetButtonPosition();} }
	
	void init ()
	{
		MBMessageBox = base.gameObject.transform.FindChild ("MBMessageBox").gameObject;
		EmptyMessageBox = base.gameObject.transform.FindChild ("EmptyMessageBox").gameObject;
		
		MBOkButton = MBMessageBox.transform.FindChild ("MBOkButton").gameObject;
		MBCancelButton = MBMessageBox.transform.FindChild ("MBCancleButton").gameObject;
		OkButton = MBMessageBox.transform.FindChild ("OkButton").gameObject;
		
		inputControl = Global.UtilFunction.GetChild(gameObject, "Input");
		input = inputControl.GetComponent<UIInput>();
		inputLabel = inputControl.GetComponentInChildren<UILabel>();
	}
	
	// Use this for initialization
	void Start () 	
	{
		init();
	}
	
	private static CommonMessageBox instance = null;

	public static CommonMessageBox Get
	{
		get
		{
			// The lookup repeats until an object tagged CommonPanel exists; after that the found
			// component is cached for later calls.
			if( null == instance )
			{
				GameObject objCommonPanel = GameObject.FindWithTag("CommonPanel");
				if( null != objCommonPanel )
				{
					GameObject objMBox = Global.UtilFunction.GetChild( objCommonPanel, "CommonMessageBox" );
					instance = objMBox.GetComponent<CommonMessageBox>();					
				}
			}
			return instance;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (MessageType.Message_NON != eMsgType) {
			return;			
		}
		
		// A MaxTime of zero keeps a button-less box open. RunTime is set by OnEnable and by each
		// SendMsg, so every message gets its full MaxTime.
		if( MaxTime == 0 )
			return;
		// MaxTime 초 동안 버튼을 눌리지 않으면 꺼진다.
		if (Time.time - RunTime > MaxTime) {
			NGUITools.SetActive (gameObject, false);
		}
	}

	public void SendMsg(eMessage msgID, MessageType msgType = MessageType.Message_NON, System.Action<bool> ReceiveFun = null)
	{
		QDataMessage qdata = QGameDataMgr.Get.FindMessage((int)msgID);
		if (qdata == null) {
			Debug.Log("not find QDataMessage " + msgID);
			return;
		}
		SendMsg (qdata.Context, msgType, ReceiveFun);
	}

	public void SendMsg (string msg, MessageType msgType = MessageType.Message_NON, System.Action<bool> ReceiveFun = null)
	{
		if (EmptyMessageBox == null) {
			init();		
		}
		
		// Both boxes are switched on before the unused one is switched off, so only the chosen
		// layout stays visible whatever the earlier state was. Activating the object runs
		// OnEnable, and the MsgType assignment below then sets the buttons for the new type.
		NGUITools.SetActive (gameObject, true);	
		RunTime = Time.time;
		NGUITools.SetActive (MBMessageBox, true);
		NGUITools.SetActive (EmptyMessageBox, true);

		
		GameObject msgShow = null;
		GameObject msgDisappear = null;
		
		switch (msgType) {
		case MessageType.Message_NON:
			{
				msgShow = EmptyMessageBox;
				msgDisappear = MBMessageBox;
			}
			break;
		case MessageType.Message_OK:
		case MessageType.Message_OK_NO:
		case MessageType.Message_INPUT_OK_NO:
			{
				msgShow = MBMessageBox;
				msgDisappear = EmptyMessageBox;
			}
			break;
		default:
			break;
		}
		
		NGUITools.SetActive (msgDisappear, false);	
		MsgType = msgType;
		
		UILabel label = msgShow.transform.FindChild("Message").GetComponent<UILabel>();
		label.text = msg;
		
		// A null ReceiveFun leaves the previous callback in place.
		if (null != ReceiveFun) {
			DelegateFunc = new OnDelegateEvenHandler(ReceiveFun);
		}
	}
	
	public void Receive (bool isOk)
	{
		OnDelegateEvenHandler backup = DelegateFunc;

		if (null != DelegateFunc) {
			DelegateFunc (isOk);
		}
		
		// The callback is cleared only if it did not install a new one. A callback that opens
		// another message box with its own handler therefore keeps that handler.
		if (backup == DelegateFunc) {
			DelegateFunc = null;
		}
	}

	private void ResetButtonPosition ()
	{
		if (MessageType.Message_NON == MsgType) {
			return;	
		}
		
		bool isNoBtn = false;
		bool isOkBtn = false;
		bool isInput = false;
		
		switch (eMsgType) {
		case MessageType.Message_OK:
			isOkBtn = true;
			break;
		case MessageType.Message_OK_NO:
			isNoBtn = true;
			break;
		case MessageType.Message_INPUT_OK_NO:
			isNoBtn = true;
			isInput = true;
			break;
		default:
			break;
		}
		
		// Message_OK shows only OkButton. Message_OK_NO and Message_INPUT_OK_NO show MBOkButton
		// and MBCancelButton, and the input row appears only for the input type.
		if (null != MBOkButton) {
			NGUITools.SetActive (MBOkButton, isNoBtn);
		}
		
		if (null != MBCancelButton) {
			NGUITools.SetActive (MBCancelButton, isNoBtn);
		}
		
		if (null != inputControl) {
			NGUITools.SetActive (inputControl, isInput);
		}
		if (null != OkButton) {
			NGUITools.SetActive (OkButton, isOkBtn);
		}
	}

	void OnEnable ()
	{
		RunTime = Time.time;
		ResetButtonPosition ();
	}
	
	public void SetInputString (string str)
	{
		if (null == inputLabel) {
			init ();
		}
		
		inputLabel.text = str;
	}
	
	public string GetInputString ()
	{
		if (null == inputLabel) {
			init ();
		}
		
		return inputLabel.text;
	}

	public void SetInputMaxChar (int num)
	{
		if (null == input) {
			init();
		}
		
		input.maxChars = num;
	}
}
