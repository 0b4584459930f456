/*
 * Awake builds a combined line-notice string for the AnnouncementPanel ticker, then Start walks
 * through the queued event notices one at a time. CurrentNoticeMessage is the cursor into
 * Global.AccountInfo.EventNotice. Each Show*Popup
 * method advances it, then either shows a popup, whose closer calls ShowNextPopup again, or calls
 * ShowNextPopup directly to skip that notice. Once the notices run out or are switched off,
 * ShowNextPopup picks one follow-up in priority order: XinShouManager step 0 or 1, then the
 * last-week panel, then attendance.
 */
using UnityEngine;
using System;

public class EventNoticeChecker : MonoBehaviour {

	public GameObject EventNoticeObject;
	public GameObject LastWeekPanel;
	
	private bool m_isTutorialCheck;
	
	/// <summary>
	/// This value only ever increases, so each notice is considered at most once per component
	/// instance.
	/// </summary>
	int CurrentNoticeMessage;
	string LineMessage = string.Empty;

	// the ticker text is ready before the bottom menu's Start looks at it
	void Awake ()
	{
		GenLineNotice();
	}

	// Use this for initialization
	void Start () 
	{
		ShowNextPopup();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ShowNextPopup()
	{
		bool bShow = false;
		if (EventNoticeObject && Global.PlayerInfo.EventNotice)
		{
			if (CurrentNoticeMessage < Global.AccountInfo.EventNotice.Count)
			{
				ShowNoticePopup();
				bShow = true;
			}
			else
			{
				Global.PlayerInfo.EventNotice = false;
			}
		}
		
		// The branches are exclusive. After the last-week panel, OnLastweekClose comes back here,
		// and because FirstLoginInWeek is now false it reaches the attendance check.
		if (false == bShow)
		{
				//tutorial
				if( XinShouManager.Instance.Step == 0 )
				{
					JuQingManager.Instance.SetJuQing( XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(OnResultJuQing) );
				}
				//story
				else if( XinShouManager.Instance.Step == 1 )
				{
					JuQingManager.Instance.SetJuQing( XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep1) );
				}
			else if (Global.PlayerInfo.FirstLoginInWeek)
			{
				GameObject CommonPanel = GameObject.FindWithTag("CommonPanel");
				if (null != CommonPanel)
				{
					Global.PlayerInfo.FirstLoginInWeek = false;
					
					GameObject lastweekPanel = NGUITools.AddChild(CommonPanel, LastWeekPanel);
					lastweekPanel.transform.localPosition = new Vector3( 0.5f, 0.5f, -300);
				}
			}
			else if(Global.PlayerInfo.CheckInReward)
			{
				GameObject AttendancePanel = Global.UtilFunction.GetChild_AtLobby( "AttendancePanel");
				if( null != AttendancePanel)
				{
					global::AttendancePanel attendancePanel = AttendancePanel.GetComponent<global::AttendancePanel>();

					// The card type is eLucky only when CheckInCount is exactly 7; for example, a
					// count of 6 gives eNormal.
					CardAnimation.CARD_TYPE type = ( Global.PlayerInfo.CheckInCount == 7 )?CardAnimation.CARD_TYPE.eLucky:CardAnimation.CARD_TYPE.eNormal;
					attendancePanel.SetCard( type);
					
					attendancePanel.Open( global::AttendancePanel.EventType.eAttendance, 0);
				}
			}
		}
	}

	/// <summary>
	/// Completion callback for step 0: it sets the step to 1 and loads TutorialGameScene. It goes
	/// through the UILoadingView popup when one is in the scene, and loads the scene directly
	/// otherwise.
	/// </summary>
	void OnResultJuQing()
	{
		XinShouManager.Instance.Step = 1;
		GameObject loadingObject = GameObject.Find( "UILoadingView");
		UILoadingView loading = loadingObject != null ? loadingObject.GetComponent<UILoadingView>() : null;
		if( loading != null )
			loading.LoadingPop( "TutorialGameScene");
		else
			Application.LoadLevel( "TutorialGameScene");
	}

	void OnResultMsgBox( bool isYes )
	{
		if( isYes )
		{
			GameObject loadingObject = GameObject.Find( "UILoadingView");
			UILoadingView loading = loadingObject != null ? loadingObject.GetComponent<UILoadingView>() : null;
			if( loading != null )
				loading.LoadingPop( "TutorialGameScene");
			else
				Application.LoadLevel( "TutorialGameScene");
		}
	}

	public void OnLastweekClose()
	{
		ShowNextPopup();
	}

	public void ShowNoticePopup()
	{
		NoticeInfo Info = Global.AccountInfo.EventNotice[CurrentNoticeMessage];
		switch(Info.Show)
		{
			case NoticeShowType.EveryTime: ShowEveryTimePopup(Info); break;
			case NoticeShowType.OnceADay: ShowOnceADayPopup(Info); break;
			case NoticeShowType.OnlyOne: ShowOnlyOnePopup(Info); break;
		}
	}
	
	public void ShowEveryTimePopup(NoticeInfo Info)
	{
		// The cursor is advanced first so that the ShowNextPopup call below moves on to the next
		// notice.
		CurrentNoticeMessage++;
		
		if (IsSpanDay(Info))
		{
			EventNoticePopup eventPopup = EventNoticeObject.GetComponent<EventNoticePopup>();
			if (eventPopup != null)
			{
				eventPopup.ShowPopup(Info, false);
			}
		}
		else
		{
			ShowNextPopup();
		}
	}
	
	public void ShowOnceADayPopup(NoticeInfo Info)
	{
		CurrentNoticeMessage++;
		
		if (IsSpanDay(Info))
		{
			// The saved key holds the date the notice was last shown; if the key is absent, the
			// notice has never been shown.
			if (DataSerializeMgr.HasKey("NoticePopup" + Info.ID) == false)
			{
				EventNoticePopup eventPopup = EventNoticeObject.GetComponent<EventNoticePopup>();
				if (eventPopup != null)
				{
					eventPopup.ShowPopup(Info, true);
				}
			}
			else
			{
				DateTime CurDateTime = DateTime.Now;
				string saveTime = DataSerializeMgr.GetString("NoticePopup" + Info.ID, string.Empty);
				// The saved value is a short date, so it parses to midnight of that day. Saved
				// today gives Days 0; saved yesterday gives at least 1, even just after midnight.
				DateTime saveDateTime = DateTime.Parse(saveTime);
				
				TimeSpan ts = CurDateTime - saveDateTime;
				
				if (ts.Days > 0)
				{
					EventNoticePopup eventPopup = EventNoticeObject.GetComponent<EventNoticePopup>();
					if (eventPopup != null)
					{
						eventPopup.ShowPopup(Info, true);
					}
				}
				else
				{
					ShowNextPopup();
				}
			}
		}
		else
		{
			ShowNextPopup();
		}
	}
	
	public void ShowOnlyOnePopup(NoticeInfo Info)
	{
		CurrentNoticeMessage++;
		
		if (IsSpanDay(Info))
		{
			if (DataSerializeMgr.HasKey("NoticePopup" + Info.ID) == false)
			{
				EventNoticePopup eventPopup = EventNoticeObject.GetComponent<EventNoticePopup>();
				if (eventPopup != null)
				{
					eventPopup.ShowPopup(Info, true);
				}
			}
			else
			{
				ShowNextPopup();
			}
		}
		else
		{
			ShowNextPopup();
		}
	}
	
	/// <summary>
	/// Compares calendar days only, because each time is formatted as a short date and parsed back,
	/// which drops the time of day. Returns true on the start day, or strictly after the start and
	/// before the end. For example, start 3rd and end 5th is true on the 3rd and 4th but not on the
	/// 5th.
	/// </summary>
	private bool IsSpanDay(NoticeInfo Info)
	{
		string curTime = string.Format("{0:d}", System.DateTime.Now);
		string startTime = string.Format("{0:d}", Info.StartTime);
		string endTime = string.Format("{0:d}", Info.EndTime);
		DateTime CurDateTime = DateTime.Parse(curTime);
		DateTime StartDateTime = DateTime.Parse(startTime);
		DateTime EndDateTime = DateTime.Parse(endTime);
		
		if (StartDateTime.CompareTo(CurDateTime) == 0)
		{
			return true;
		}
		else if (CurDateTime.CompareTo(StartDateTime) == 1 && EndDateTime.CompareTo(CurDateTime) == 1)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Appends the message of each in-range line notice. Five spaces are added after every entry
	/// except the last, whether or not that entry's message was included.
	/// </summary>
	private void GenLineNotice()
	{
		for (int i = 0; i < Global.AccountInfo.LineNotice.Count; ++i)
		{
			NoticeInfo lineInfo = Global.AccountInfo.LineNotice[i];
			
			if (IsSpanDay(lineInfo))
			{
				LineMessage += lineInfo.Message;
			}
			
			if (Global.AccountInfo.LineNotice.Count > 1 && i != Global.AccountInfo.LineNotice.Count - 1)
			{
				LineMessage += "     ";
			}
		}
		// the bottom menu's AnnouncementPanel runs them as one line; no line notices, no ticker
		AnnouncementPanel.messages = LineMessage.Length > 0 ? new SystemNoticeInfo[] { new SystemNoticeInfo { message = LineMessage } } : null;
	}
}
