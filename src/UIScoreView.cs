using UnityEngine;

public class UIScoreView : MonoBehaviour 
{
	long oldScore;
	UILabel scoreText;
	
	// Use this for initialization
	void Start () 
	{
		oldScore = -1;
		scoreText = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(oldScore == Global.PlayerInfo.GameInfo.CurrentScore)
			return;
		
		if(scoreText)
		{
			scoreText.text = string.Format( "{0}", Global.PlayerInfo.GameInfo.CurrentScore );
			oldScore = Global.PlayerInfo.GameInfo.CurrentScore;
		}
	}
}
