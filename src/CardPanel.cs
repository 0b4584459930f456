/*
 * Holds a card's face. Reset turns the panel and its label and icon children to 180 degrees on Y
 * and hides the face items. SetCard picks the back sprite from the card type. SetOpenData fills
 * name, script and icon from the gift-box table, leaving them unchanged when the index isn't
 * found. CardAnimation calls ActiveOpenCard once its flip reaches 90 degrees.
 */
using UnityEngine;

public class CardPanel : MonoBehaviour 
{
	public UISprite BackgroundSprite = null;
	public UISprite ItemSprite = null;
	public UILabel NameLabel = null;
	public UILabel ScriptLabel = null;
	
	public float MoveTime = 0.4f;
	
	// Use this for initialization
	void Start () 
	{
		Reset();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void Reset()
	{
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		NameLabel.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		ScriptLabel.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		ItemSprite.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		
		ActiveOpenCard(false);
	}
	
	/// <summary>
	/// BackgroundSprite is not touched here, so it stays visible in both states.
	/// </summary>
	public void ActiveOpenCard(bool isVisible)
	{
		ItemSprite.enabled = isVisible;
		NameLabel.enabled = isVisible;
		ScriptLabel.enabled = isVisible;
	}
	
	public void SetCard(CardAnimation.CARD_TYPE type)
	{
		switch(type)
		{
		case CardAnimation.CARD_TYPE.eNormal:
			BackgroundSprite.spriteName = "ATTENDEVENT_BLUECARD_BACK";
			break;
		case CardAnimation.CARD_TYPE.eLucky:
			BackgroundSprite.spriteName = "ATTENDEVENT_YOLLOWCARD_BACK";
			break;
		}
	}
	
	public void SetOpenData(int giftBoxIndex)
	{
		QDataGiftBox giftBox = QGameDataMgr.Get.FindGiftBox(giftBoxIndex);
		if(null == giftBox)
			return;
	
		NameLabel.text = giftBox.GiftName;
		ScriptLabel.text = giftBox.Script;
		ItemSprite.spriteName = giftBox.Icon_Resource;
	}
}
