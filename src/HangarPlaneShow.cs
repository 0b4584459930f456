/*
 * Shows the player's current main ship and sub as sprites using each ship's Detail.Icon_Resource.
 * ToShowMyPlane reads Global.PlayerInfo and feeds the two name properties, which assign a sprite
 * only when the name changes. The sub name drives both the left and right sprites, and a missing
 * sub hides those two sprites instead.
 */
using UnityEngine;

/// <summary>
/// 격납고 화면의 비행기를 보여주기 위한 기능
/// 선택된 비행기 정보를 얻어와 그림을 출력하도록 한다.
/// </summary>
public class HangarPlaneShow : MonoBehaviour {
        
    public UISprite MainPlaneTextureSprite = null;   //메인비행기
    public UISprite SubPlaneTextureSpriteL = null; 
    public UISprite SubPlaneTextureSpriteR = null; 
    private string MainPlaneTextureName;    //메인비행기 그림
    private string SubPlaneTextureName;     //보조비행기 그림

    public string _MainPlaneTextureName {
        get { return MainPlaneTextureName; }
        set
        {
            // Equal names return early, so repeated calls with the same ship do not reassign
            // spriteName.
            if (MainPlaneTextureName==value) return;            
            MainPlaneTextureName = value;
            if (null != MainPlaneTextureSprite)
            {
                MainPlaneTextureSprite.spriteName = MainPlaneTextureName;
            }            
        }
    }
    public string _SubPlaneTextureName
    {
        get { return SubPlaneTextureName; }
        set
        {
            if (SubPlaneTextureName == value) return;
            
            // One sub name feeds both sides, so the left and right sprites get the same icon.
            SubPlaneTextureName = value;
            if (null != SubPlaneTextureSpriteL)
            {
                SubPlaneTextureSpriteL.spriteName = SubPlaneTextureName;
            }
            if (null != SubPlaneTextureSpriteR)
            {
                SubPlaneTextureSpriteR.spriteName = SubPlaneTextureName;
            }
        }
    }

    
    public void ToShowMyPlane()
    {
        MainShipInfo player_main = Global.PlayerInfo.CurrentMainShip;
        if (null != player_main)
        {
            _MainPlaneTextureName = player_main.Detail.Icon_Resource;
        }

        SubShipInfo player_sub = Global.PlayerInfo.CurrentSub;
        if (null != player_sub)
        {
            SubPlaneTextureSpriteR.GetComponent<UISprite>().enabled = true;
            SubPlaneTextureSpriteL.GetComponent<UISprite>().enabled = true;
            _SubPlaneTextureName = player_sub.Detail.Icon_Resource;
        }
        else
        {
            // Without a sub, only the UISprite components are disabled and the previous sub name
            // is kept; a later sub with the same icon skips reassignment but is still shown,
            // because the sprites are re-enabled above.
            SubPlaneTextureSpriteR.GetComponent<UISprite>().enabled = false;
            SubPlaneTextureSpriteL.GetComponent<UISprite>().enabled = false;
        }
        // All three objects are activated whatever ships are equipped, so whether the sub pair is
        // visible depends on the sprite enabled flags set above.
        NGUITools.SetActive(MainPlaneTextureSprite.gameObject, true);
        NGUITools.SetActive(SubPlaneTextureSpriteL.gameObject, true);
        NGUITools.SetActive(SubPlaneTextureSpriteR.gameObject, true);
    }
}
