/*
 * The player ship. Once started it raises GameInfo.OnPlayerPlay, which starts the input; a ship of a
 * plane change (another type than GameInfo.CurrentMainShip) only starts its own input. At 0 HP it raises
 * OnPlayerDied and is removed. Messages: OnImotal (bomb) makes it invincible for imotalTime through a
 * shield buff, OnPowerUp raises powerLevel, OnAirBombing calls in airBombing, OnRiskShot turns riskShot
 * on while something dangerous is close. While a slow zone slows it (SetSlow), it makes SlowRate of each
 * move (InputController).
 */
using UnityEngine;

public class PlayerBehavior : MonoBehaviour
{
    public MAIN_PLANE_TYPE planeType;
    public Renderer targetRenderer;
    public GameObject streamModeColider;
    public GameObject riskShot;
    public GameObject airBombing;
    public float imotalTime = 3f;
    public int powerLevel;
    public bool IsSlow { get; private set; }
    public float SlowRate { get; private set; }

    void Start()
    {
        // Invoked so that the ship's other components have run their Start first.
        Invoke("Play", 0f);
    }

    void Play()
    {
        // A plane change (PlayerControlMgr.ChangeMainShip) brings a ship of another type than the game's.
        if (planeType != Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType)
        {
            gameObject.SendMessage("OnPlay", SendMessageOptions.DontRequireReceiver);
        }
        else if (Global.PlayerInfo.GameInfo.OnPlayerPlay != null)
        {
            Global.PlayerInfo.GameInfo.OnPlayerPlay();
        }
    }

    public GameObject GetStreamModeColiderObject()
    {
        return streamModeColider;
    }

    public void SetSlow(bool slow, float rate = 1f)
    {
        IsSlow = slow;
        SlowRate = rate;
    }

    void OnImotal()
    {
        BuffInfo shield = BuffInfo.AddBuff(gameObject, BuffInfo.Buff_Type.ItemShield);
        shield.duration = Mathf.Max(shield.duration, imotalTime);
    }

    void OnPowerUp()
    {
        powerLevel++;
    }

    void OnAirBombing()
    {
        if (airBombing != null)
        {
            Global.PrefabMgr.Spawn(airBombing, transform.position, Quaternion.identity);
        }
    }

    void OnRiskShot(bool isInRisk)
    {
        if (riskShot != null)
        {
            riskShot.SetActiveRecursively(isInRisk);
        }
    }

    void OnHitDestroy(GameObject attacker)
    {
        if (Global.PlayerInfo.GameInfo.OnPlayerDied != null)
        {
            Global.PlayerInfo.GameInfo.OnPlayerDied();
        }
        Destroy(gameObject);
    }
}
