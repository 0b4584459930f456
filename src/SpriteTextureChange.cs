/*
 * Sets this object's UISprite to the beforeTexture or afterTexture sprite name by state, starting
 * with beforeTexture on Start. SetState ignores a repeated state, and any state other than
 * STATE_AFTER shows beforeTexture.
 */
using UnityEngine;

public class SpriteTextureChange : MonoBehaviour 
{
	public enum SPRITE_STATE	
	{
		STATE_NONE = 0,
		STATE_BEFORE = 1,
		STATE_AFTER = 2,
	}

	public string beforeTexture;
	public string afterTexture;
	
	SPRITE_STATE currentState;
	
	void Start () 
	{
		SetState(SPRITE_STATE.STATE_BEFORE);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetState(SPRITE_STATE state)
	{
		if(currentState == state)
			return;
		
		currentState = state;
		
		OnChangeTexture();
	}
	
	void OnChangeTexture()
	{
		string change = beforeTexture;
		if(currentState == SPRITE_STATE.STATE_AFTER)
			change = afterTexture;
		
		UISprite spirte = gameObject.GetComponent<UISprite>();
		spirte.spriteName = change;
	}
}
