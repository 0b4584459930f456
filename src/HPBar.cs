/*
 * Shows the player's hit points as six life sprites. Start finds the sprites by name and starts
 * Init, which waits one frame for the player object to appear and then keeps its DamageInfo. From
 * then on Update redraws the sprites whenever CurrentHp changes.
 */
using UnityEngine;
using System.Collections;

public class HPBar : MonoBehaviour {

    /// <summary>
    /// Filled in Start from children named Life1 to Life6.
    /// </summary>
    UISprite[] hpBarSprite = new UISprite[6];

    DamageInfo damageInfo = null;

    int oldHp = 0;          // 이전 값 

void Start () {
        for(int i=0;i<6;++i){
            hpBarSprite[i] = transform.FindChild(string.Format("Life{0}",i+1)).GetComponent<UISprite>();
        }
        StartCoroutine(Init());
    }

    IEnumerator Init() { 
        // 로비로들어가면 플레이어가 즉시 생성되지 않기 때문에 
        //  대기를 시킨다음 플레이어를 찾는다.
        yield return new WaitForEndOfFrame();
        GameObject Player = GameObject.FindWithTag("Player");

        if (null != Player)
        {
            damageInfo = Player.GetComponent<DamageInfo>();
        }
        else
        {
            Debug.LogError("Not found Player");
        }
    }

    void Update () {
        // Nothing is drawn until Init has found the player; after that, redraws happen only when
        // the value changes.
        if (damageInfo && damageInfo.CurrentHp != oldHp) 
        {
            oldHp = damageInfo.CurrentHp;
            for (int i = 0; i < hpBarSprite.Length; ++i )
            {
                // With CurrentHp 3, sprites 0–2 are shown and 3–5 are hidden.
                hpBarSprite[i].enabled = (i < damageInfo.CurrentHp);
            }
        }
	}
}
