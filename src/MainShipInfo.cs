/*
 * Player-side records of the ships: a main ship with its weapon, ability and bomb parts, and a sub
 * ship with its level. Each Detail property looks its table row up through QGameDataMgr on every
 * read, so nothing is cached on the ship itself. PlayerInfoHelper builds a main ship from the
 * first plane row of a given type and derives the part ids from that plane's id.
 */
using UnityEngine;

public class MainShipInfo
{
    public MainShipInfo()
    {
    }

    /// <summary>
    /// Ability and Bomb become new objects holding the same ids, so changing their Id on the copy
    /// leaves the source alone. Weapon goes through WeaponInfo's own constructor. Both info and its
    /// three parts must be non-null.
    /// </summary>
    public MainShipInfo(MainShipInfo info)
    {
        Idx = info.Idx;
        Id = info.Id;
        IsLocked = info.IsLocked;
        Weapon = new WeaponInfo(info.Weapon);
        Ability = new AbilityInfo() { Id = info.Ability.Id };
        Bomb = new BombInfo() { Id = info.Bomb.Id };
    }

    public int Idx { get; set; }
    public int Id { get; set; }
    public bool IsLocked { get; set; }
    public WeaponInfo Weapon { get; set; }
    public AbilityInfo Ability { get; set; }
    public BombInfo Bomb { get; set; }

    /// <summary>
    /// The row is looked up anew on each read. A plane id with no row is logged as an error and
    /// null is returned, so a chained read such as Detail.PlaneType would throw.
    /// </summary>
    public QDataPlaneAbility Detail
    {
        get
        {
            QDataPlaneAbility instance = QGameDataMgr.Get.FindPlaneAbilityData(Id);
            if (instance == null)
                Debug.LogError(string.Format("PlaneData is null: planeId({0})", Id));
            return instance;
        }
    }
}

public class AbilityInfo
{
    public int Id { get; set; }

    public QDataUpGradeAbility Detail
    {
        get { return QGameDataMgr.Get.FindUpgradeAbilityData(Id); }
    }
}

public class BombInfo
{
    public int Id { get; set; }
}

public class SubShipInfo
{
    public int Idx { get; set; }
    public int Id { get; set; }
    public int LevelId { get; set; }
    public bool IsLocked { get; set; }

    public QDataSubAbility Detail
    {
        get { return QGameDataMgr.Get.FindSubAbilityData(Id); }
    }
}

public static class PlayerInfoHelper
{
    // A main ship of the given plane type, its parts at the given levels (part id = plane id * 100 + level).
    public static MainShipInfo CreateMainShip(int idx, MAIN_PLANE_TYPE type, int weaponLevel, int abilityLevel, int bombLevel)
    {
        // Scans the plane rows in file order and takes the first one whose PlaneType matches, so
        // later planes of the same type are never chosen.
        foreach (QDataPlaneAbility plane in QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.ePlaneAbility).Values)
        {
            if (plane.PlaneType != type)
                continue;

            // Example: plane 3 with weaponLevel 2 gives weapon id 302. A level of 100 or more runs
            // into the next plane's range, since 3 * 100 + 100 = 400.
            int partsBase = plane.PlaneID * 100;
            return new MainShipInfo()
            {
                Idx = idx,
                Id = plane.PlaneID,
                IsLocked = false,
                Weapon = new WeaponInfo() { Id = partsBase + weaponLevel },
                Ability = new AbilityInfo() { Id = partsBase + abilityLevel },
                Bomb = new BombInfo() { Id = partsBase + bombLevel }
            };
        }
        // Reached when no row has that type, including when the table is empty or missing.
        return null;
    }
}
