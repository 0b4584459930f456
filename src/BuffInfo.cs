/*
 * A buff on a ship. AddBuff gives the target its buff of that type, or a new one. A duration set in
 * seconds counts down and the buff goes when it runs out; a buff whose duration is never set lasts. A
 * double-score buff turns on GameInfo's DoubleScore loot item while it lasts; a shield buff keeps the
 * ship's HP (DamageInfo), and a save shield (CrisisManagement) takes one hit in the ship's place.
 */
using UnityEngine;

public class BuffInfo : MonoBehaviour
{
    public enum Buff_Type
    {
        CrisisManagement,
        Magnetic,
        SuperShot,
        DoubleCore,
        DoubleScore,
        ItemShield,
    }

    public Buff_Type buffType;
    public float duration;
    public float percentage;

    public static BuffInfo AddBuff(GameObject target, Buff_Type type)
    {
        BuffInfo buff = FindBuff(target, type);
        if (buff == null)
        {
            buff = target.AddComponent<BuffInfo>();
            buff.buffType = type;
        }

        if (type == Buff_Type.DoubleScore)
        {
            Global.PlayerInfo.GameInfo.ActiveItem(LootItemType.DoubleScore, true);
        }
        return buff;
    }

    public static bool HasBuff(GameObject target, Buff_Type type)
    {
        return FindBuff(target, type) != null;
    }

    public static BuffInfo FindBuff(GameObject target, Buff_Type type)
    {
        foreach (BuffInfo buff in target.GetComponents<BuffInfo>())
        {
            if (buff.buffType == type)
                return buff;
        }
        return null;
    }

    void Update()
    {
        if (duration <= 0)
            return;

        duration -= Time.deltaTime;
        if (duration > 0)
            return;

        if (buffType == Buff_Type.DoubleScore)
        {
            Global.PlayerInfo.GameInfo.ActiveItem(LootItemType.DoubleScore, false);
        }
        Destroy(this);
    }
}
