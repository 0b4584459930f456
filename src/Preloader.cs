/*
 * Scene object holding the in-game prefabs (items, particles, text effects). It hands itself to the
 * prefab manager (Global.PrefabMgr.Preloader) when it wakes.
 */
using UnityEngine;

/// <summary>
/// The prefab fields are set in the Unity inspector. Nothing here checks them, so an unset one
/// stays null for whatever reads it through the prefab manager.
/// </summary>
public class Preloader : MonoBehaviour
{
    /// <summary>
    /// Most pickups have a matching text-effect prefab beside them, for example DoubleCore with
    /// DoubleCoreTextEffect and Shield with ShieldTextEffect.
    /// </summary>
    public GameObject BombChargeTextEffect;
    public GameObject BossHitParticle;
    public GameObject BossPartsDamaged;
    public GameObject CallBombard;
    public GameObject CallBombardTextEffect;
    public GameObject ChargeBp;
    public GameObject Core;
    public GameObject CrackBulletDestroyParticle;
    public GameObject DoubleCore;
    public GameObject DoubleCoreTextEffect;
    public GameObject DoubleScore;
    public GameObject DoubleScoreTextEffect;
    public GameObject EnemyDestructParticle;
    public GameObject EnemySweepText;
    public GameObject HPRecoveryTextEffect;
    public GameObject InGameText;
    public GameObject MineDestructionEffect;
    public GameObject PowerUp;
    public GameObject PowerUpTextEffect;
    public GameObject RecoveryHp;
    public GameObject RiderHitParticle;
    public GameObject RocketMissileParticle;
    public GameObject RocketRiderHitParticle;
    public GameObject ScoreBronze;
    public GameObject ScoreGold;
    public GameObject ScoreSilver;
    public GameObject Shield;
    public GameObject ShieldTextEffect;
    public GameObject SuperShot;
    public GameObject SuperShotTextEffect;
    public GameObject Zem1;
    public GameObject Zem2;
    public GameObject Zem3;
    public GameObject Zem4;

    /// <summary>
    /// Unity runs Awake on scene objects before any Start, so the prefab manager holds this object
    /// before the scene's Start methods run. A second Preloader waking later would replace the
    /// first one.
    /// </summary>
    void Awake()
    {
        Global.PrefabMgr.Preloader = this;
    }
}
