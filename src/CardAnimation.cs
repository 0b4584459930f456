/*
 * Plays a card-reveal sequence in which each tween's onFinished starts the next step. Setting
 * IsOpen to true moves the object to a fixed position and turns the CardPanel to 90 degrees. It
 * then shows the panel's face contents, turns it on to 180 degrees and plays the card particle
 * effect. After that particle's start lifetime, it stops all effects and switches the linked
 * button to eClose. Setting IsOpen to false restores the start position and the panel's face-down
 * state instead. The card back and the reward contents are set separately through _CardType and
 * SetData.
 */
using UnityEngine;

public class CardAnimation : MonoBehaviour 
{
	public enum CARD_TYPE
	{
		eNormal,
		eLucky,
	}
	
	public float MoveTime = 1.0f;
	public float RotationTime = 0.2f;
	
	public GameObject CardPanelObj = null;
	public CardButton Button = null;
	public GameObject EffectShadowObj = null;
	public GameObject EffectCardAniObj = null;
	public GameObject EffectflareObj = null;
	
	CARD_TYPE CardType;
	bool isOpen = false;
	
	/// <summary>
	/// Recorded once, by whichever of Start or Reset runs first; both treat Vector3.zero as meaning
	/// the position is not recorded yet.
	/// </summary>
	Vector3 StartPosition = Vector3.zero;
	
	public CARD_TYPE _CardType
	{
		get
		{
			return CardType;
		}
		set
		{
			CardType = value;
			CardPanelObj.GetComponent<CardPanel>().SetCard(value);
		}
	}
	
	public bool IsOpen
	{
		get
		{
			return isOpen;
		}
		set
		{
			isOpen = value;
			
			if(isOpen == true)
			{
				Vector3 target = new Vector3(0, -40, -3);
				UITweener twn = TweenPosition.Begin( gameObject, MoveTime, target );
				twn.method = UITweener.Method.EaseInOut;
				twn.onFinished = this.CardMoveEnd;
				
				EffectPlay(EffectShadowObj, true);
			}
			else
			{
				Reset();
			}
		}
	}
	
	public AttendancePanel.EventType _EventType
	{
		get;set;
	}
	
	// Use this for initialization
	void Start () 
	{
		if( StartPosition == Vector3.zero )
			StartPosition = gameObject.transform.position;
	}
	
	public void SetData(int giftBoxIndex)
	{
		CardPanelObj.GetComponent<CardPanel>().SetOpenData(giftBoxIndex);
	}
	
	public void Reset()
	{
		if( StartPosition == Vector3.zero )
			StartPosition = gameObject.transform.position;
		
		DestoryEffect();
		CardPanelObj.GetComponent<CardPanel>().Reset();
        gameObject.transform.position = StartPosition;
	}
	
	void CardMoveEnd(UITweener tween)
	{
		RotationFunc();
	}
	
	void RotationFunc()
	{
		if(null != EffectflareObj)
			EffectPlay(EffectflareObj, true);
		
		UITweener twn = TweenRotation.Begin( CardPanelObj , RotationTime, Quaternion.Euler(0, 90, 0) );
		twn.onFinished = this.OnActiveRotation;
	}
	
	public void OnActiveRotation(UITweener tween)
	{
		CardPanelObj.GetComponent<CardPanel>().ActiveOpenCard(true);
		UITweener twn = TweenRotation.Begin( CardPanelObj , RotationTime, Quaternion.Euler(0, 180, 0) );
		twn.onFinished = this.OnActiveRotationEnd;
	}

    public void OnActiveRotationEnd(UITweener tween)
	{
		float ParticleLifeTime = EffectPlay(EffectCardAniObj, true);
	
		// The delay is the particle's startLifetime in seconds; if EffectCardAniObj has no
		// ParticleSystem child, EffectPlay returns 0 and DestoryEffect is invoked with no delay.
		Invoke("DestoryEffect", ParticleLifeTime);
	}
	
	public void DestoryEffect()
	{
		EffectPlay(EffectCardAniObj, false);
		EffectPlay(EffectShadowObj, false);
		if(null != EffectflareObj)
			EffectPlay(EffectflareObj, false);
		
		if(null != Button)
			 Button._State = CardButton.CardButtonState.eClose;
	}
	
	/// <summary>
	/// Returns the start lifetime of the first ParticleSystem in effectObj or its children, or 0
	/// when there is none; stopping also clears live particles. effectObj itself must not be null.
	/// </summary>
	float EffectPlay(GameObject effectObj, bool isPlay)
	{
		ParticleSystem particle = effectObj.GetComponentInChildren<ParticleSystem>();
		if (particle != null)
		{
			if (isPlay == true)
			{
				particle.Play();
			}
			else
			{
				particle.Stop();
				particle.Clear();
			}
		
			return particle.startLifetime;
		}
		return 0.0f;
	}
}
