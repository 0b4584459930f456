using UnityEngine;

public class EnemyInfo : MonoBehaviour // 보스몹과 일반몹의 정보가 다를수 있기때문에 만든 클래스.
{
	public QDataEnemyAbility DataEnemyAppear;
	public float SpeedRate;
     
    public QDataEnemyAbility EnemyAbility
    {
        get { return DataEnemyAppear; }
        set 
        { 
            DataEnemyAppear = value;
            Init();
        }
    }
     
	void Start ()
	{
	   Init();
	}

    public void Init()
    {
        DamageInfo info = gameObject.GetComponent<DamageInfo>();
        if (info)
        {
            info.maxHp = DataEnemyAppear.HP;
            info.damage = DataEnemyAppear.BodyDamage;
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
