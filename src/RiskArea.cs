/*
 * Tracks whether hostile colliders, chosen by tag, are inside this object's trigger and reports
 * changes of that state. Trigger enter and exit add and remove colliders by instance id. Update
 * drops entries whose colliders were destroyed, disabled or deactivated without an exit event. On
 * a change it sends OnRiskShot upwards and, on entering risk, fires OnBeginRiskShot. The trigger
 * radius is reset from the ship data whenever DamageInfo reports a new HP.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class RiskArea : MonoBehaviour
{
    /// <summary>
    /// Keyed by collider instance id, so each collider is counted once; the values are weak
    /// references to the colliders.
    /// </summary>
    Dictionary<int, WeakReference> riskyObjects = new Dictionary<int, WeakReference>();

    public string[] riskTags = new string[]
    {
        "Enemy",
        "EnemyBullet",
        "Boss",
    };

    bool IsRiskObject(string tag)
    {
        foreach (string chkTag in riskTags)
        {
            if (chkTag == tag)
                return true;
        }

        return false;
    }

    public bool IsInRisk
    {
        get { return 0 < riskyObjects.Count; }
    }

    bool oldRiskState = false;

    void Start()
    {
        DamageInfo damageInfo = GetComponent<DamageInfo>();
        if (damageInfo != null)
        {
            // This assignment replaces any handler already set on DamageInfo.
            damageInfo.ChangeHPHandler = OnHPChanged;
        }
    }

    void Update()
    {
        // A destroyed collider compares equal to null after the cast, so such entries, along with
        // disabled colliders and those on inactive objects, are filtered out each frame.
        riskyObjects = (from p in riskyObjects
                        where (p.Value.Target as Collider) != null
                        && (p.Value.Target as Collider).enabled
                        && (p.Value.Target as Collider).gameObject.active
                        select p).ToDictionary(x => x.Key, x => x.Value);

        // The messages fire only when the state changes, not on every frame spent in risk.
        if (oldRiskState != IsInRisk)
        {
            gameObject.SendMessageUpwards("OnRiskShot", IsInRisk);

            if (IsInRisk)
            {
                if (Global.PlayerInfo.GameInfo.OnBeginRiskShot != null)
                    Global.PlayerInfo.GameInfo.OnBeginRiskShot();
            }
        }

        oldRiskState = IsInRisk;
    }

    void OnTriggerEnter(Collider other)
    {
        if (IsRiskObject(other.tag))
        {
            if (!riskyObjects.ContainsKey(other.GetInstanceID()))
                riskyObjects.Add(other.GetInstanceID(), new WeakReference(other));
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (IsRiskObject(other.tag))
        {
            if (riskyObjects.ContainsKey(other.GetInstanceID()))
                riskyObjects.Remove(other.GetInstanceID());
        }
    }

    void OnHPChanged(int currentHp)
    {
        SphereCollider sphereCollider = GetComponent<SphereCollider>();
        if (sphereCollider == null)
            return;
        
        // The base radius comes from the current ship; at exactly 1 HP with RiskSensor active it
        // grows by the store item's Value divided by 10, so Value 15 adds 1.5.
        float radiusSize = Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.RiskColliderSize;

        //보유시 위험시 악몽경보기
        if (currentHp == 1 && Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.RiskSensor))
        {
            QDataStoreItem itemData = QGameDataMgr.Get.FindStoreItemData(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.RiskSensor);
            radiusSize += itemData.Value/10f;
        }
        
        sphereCollider.radius = radiusSize;
    }
}
