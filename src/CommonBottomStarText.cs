/*
 * Shows the ticket count on a UILabel and, while the count is below StarMaxCount, waits for the
 * refill deadline read from Global.PlayerInfo.GameTicket.NextUpdate. When that deadline passes,
 * Update raises the count, writes it back to the player info, calls AddStarEvent and sets a new
 * deadline one hour ahead. SetStar is the entry point from CommonBottomMenu, and it chooses the
 * text mode that turns this timer on or off.
 */
using UnityEngine;
using System;

public class CommonBottomStarText : MonoBehaviour
{

	public int StarMaxCount = 5;
	private DateTime updateTime;

	public enum StarTextType
	{
		Text_Time,
		Text_Max,
		Text_Over
	}

	public delegate void AddStarEventHandler();

	/**
	* @brief 별 1개가 생기는 남는 시간을 보여 주는 텍스트.
	*/
	private UILabel _lbl = null;
	/**
	* @brief Text가 보여 지는 타입
	*/
	private StarTextType TextType = StarTextType.Text_Time;
	/**
	* @brief Event함수로 댈리게이트 함수를 설정할 수 있음
	*/
	public AddStarEventHandler AddStarEvent = null;

	public StarTextType _TextType {
		set { 
			TextType = value;
			// Every mode change rewrites the label as the count over 100, for example 3/100.
			_lbl.text = CurrentCount + "/100";
		}
		get { return TextType; }
	}

	public int CurrentCount = 0;

	void Awake ()
	{
		this._lbl = GetComponent<UILabel>();

		if (null == this._lbl)
		{
			Debug.LogError("Could not find the UILabel for the floating text.");
		}
	}

	// Use this for initialization
	void Start (){
		updateTime = Global.PlayerInfo.GameTicket.NextUpdate; 
	}
	float m_OneSec;
	string mixLetter = string.Empty;
	void Update (){
		// 타입이 시간으로 표현 일 때만 Update 수행.
		if (StarTextType.Text_Time != _TextType) {
			return;	
		}

		m_OneSec += Time.deltaTime;

		// The leftover fraction is dropped on reset, so TimeToUpdateGameTicket goes down by one
		// slightly less often than once a second.
		if (m_OneSec > 1) {
			m_OneSec = 0;
			Global.PlayerInfo.TimeToUpdateGameTicket--;		
		}

		
		TimeSpan timeLeft = updateTime - DateTime.Now;
		int minutesLeft = timeLeft.Minutes;
		int secondsLeft = timeLeft.Seconds; 
		string timeText;

		if (secondsLeft < 10){
			timeText = "" + minutesLeft + ":0" + secondsLeft + mixLetter ;
		}else{
			timeText = minutesLeft + ":" + secondsLeft + mixLetter ;
		}
		
		
		if ( updateTime <= DateTime.Now) {
			int updateCount = 0;
			int remainTime = 0;
			TimeSpan remainDate = DateTime.Now - updateTime;
			// Each full interval (3600 seconds, as the next deadline below) past the deadline adds one
			// more ticket on top of the base one. Example: 7300 seconds late with CurrentCount 2 gives
			// updateCount 2, and the new count is min(2+2+1, 5) = 5.
			if(remainDate.TotalSeconds < 3600 && remainDate.TotalSeconds > 0){
				remainTime = (int)remainDate.TotalSeconds;
			}
			else if(remainDate.TotalSeconds > 3600){
				updateCount = (int)remainDate.TotalSeconds/3600;
				remainTime = (int)remainDate.TotalSeconds - updateCount*3600;
			}

			int ticketCount = Mathf.Min(CurrentCount + updateCount+1, 5);

			//서버 업뎃
			Global.PlayerInfo.GameTicket.Quantity = ticketCount;
			SetStar(ticketCount);
			//아래의 이벤트를 처리 할 곳에서 추가
			if (AddStarEvent != null) { 
				AddStarEvent(); 
			} 
			updateTime = DateTime.Now.AddSeconds(3600);
			Global.PlayerInfo.TimeToUpdateGameTicket = 3600;
		}


	}

	public void SetStar(int star){
		CurrentCount = star;
		UpdateStarState();
	}

	void UpdateStarState ()
	{

		if (StarMaxCount == CurrentCount) {
			_TextType = StarTextType.Text_Max;
			
		} else if (StarMaxCount > CurrentCount) {
			_TextType = StarTextType.Text_Time;
			
		} else if (StarMaxCount < CurrentCount) {
			_TextType = StarTextType.Text_Over;
		}
	}
}
