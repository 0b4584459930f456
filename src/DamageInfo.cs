/*
 * HP and hit damage of a ship, part or bullet. A hit comes as a trigger from an object with a DamageInfo
 * whose tag is in attackerTags, or through OnDamage. The object's handlers get "OnDamaged" with the
 * DamageResult, the HP drops by the attacker's damage (not while the object has a shield buff; a save
 * shield buff takes one hit in its place and goes), and at 0 HP they get "OnHitDestroy" with the
 * attacker. The HP stays within 0 and maxHp. ChangeHPHandler hears every HP change.
 */
using System;
using UnityEngine;

public class DamageInfo : MonoBehaviour
{
    public class DamageResult
    {
        public GameObject attacker;
        public float damage;
        public float bpChargeRate;
        public Vector3 hitPosition;
    }

    public int maxHp;
    public float damage;
    public string[] attackerTags = new string[] { "PlayerBullet" };
    public Action<int> ChangeHPHandler;

    private int lostHp;
    public int CurrentHp
    {
        get { return maxHp - lostHp; }
        set
        {
            lostHp = maxHp - Mathf.Clamp(value, 0, maxHp);
            if (ChangeHPHandler != null)
            {
                ChangeHPHandler(CurrentHp);
            }
        }
    }

    public float CurrentHpRate
    {
        get { return maxHp > 0 ? (float)CurrentHp / maxHp : 0f; }
    }

    public void OnDamage(DamageInfo attackerInfo)
    {
        DamageResult result = new DamageResult
        {
            attacker = attackerInfo.gameObject,
            damage = attackerInfo.damage,
            bpChargeRate = Global.PlayerInfo.GameInfo.DefaultBPChargeRate,
            hitPosition = attackerInfo.transform.position
        };
        gameObject.SendMessage("OnDamaged", result, SendMessageOptions.DontRequireReceiver);
        ApplyDamage(result);
    }

    void ApplyDamage(DamageResult result)
    {
        if (CurrentHp <= 0 || BuffInfo.HasBuff(gameObject, BuffInfo.Buff_Type.ItemShield))
            return;

        BuffInfo saveShield = BuffInfo.FindBuff(gameObject, BuffInfo.Buff_Type.CrisisManagement);
        if (saveShield != null)
        {
            Destroy(saveShield);
            Global.PlayerInfo.GameInfo.ActiveItem(STOREITEM_VALUETYPE.SaveShield, false);
            return;
        }

        CurrentHp -= (int)result.damage;
        if (CurrentHp <= 0)
        {
            gameObject.SendMessage("OnHitDestroy", result.attacker, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        DamageInfo attackerInfo = other.GetComponent<DamageInfo>();
        if (attackerInfo != null && Array.IndexOf(attackerTags, other.tag) >= 0)
        {
            OnDamage(attackerInfo);
        }
    }
}
