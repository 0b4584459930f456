/*
 * Wraps a weapon id and looks up its upgrade data on every Detail access, logging an error when
 * there is none.
 */
using UnityEngine;

public class WeaponInfo
{
	public WeaponInfo()
	{
	}
	
	public WeaponInfo(WeaponInfo lWeaponInfo)
	{
		Id = lWeaponInfo.Id;
	}
	
    public int Id { get; set; }

    public QDataUpGradeWeapon Detail
    {
        get
        {
            QDataUpGradeWeapon instance = QGameDataMgr.Get.FindUpgradeWeaponData(Id);

            if (instance == null)
            {
                Debug.LogError(string.Format("WeaponData is null: weaponId({0})", Id));
            }

            return instance;
        }
    }

    public bool IsMaxLevel
    {
        // Max level means there is no next upgrade, or the part level has reached the plane's
        // MaxUpgradeWeapon.
        get { return (Detail.NextUpgrade == 0 || QGameDataMgr.Get.FindPlaneAbilityData(Detail.PlaneID).MaxUpgradeWeapon <= Detail.PartsLevel); }
    }

    public bool IsUpgradeParts
    {
        get { return (Detail.PartsLevel == 1) ? false : true; }
    }
}
