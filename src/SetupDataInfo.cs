using UnityEngine;

[System.Serializable]
public class SetupDataInfo
{
    // 인 게임 사운드.
    public bool m_isSoundBGM = true;
	public bool m_isSoundEffect = true;

	// 속도.
	public int m_Speed = 1;

    // 하위 클래스에서 인스턴스 접근 불가.
    static private SetupDataInfo m_instance = null;
    static public SetupDataInfo Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SetupDataInfo();
                m_instance.LoadInfo();
            }

            return m_instance;
        }
    }

    // 셋업화일 저장.
    public bool SaveInfo()
    {
        // 정보 저장 시도.
        // Save file: setup.
        DataSerializeMgr.SetBool("SoundBGM", m_isSoundBGM);
		DataSerializeMgr.SetBool("SoundEffect", m_isSoundEffect);
		DataSerializeMgr.SetInt("Speed", m_Speed);

        return true;
    }

    // 셋업 로드.
    private bool LoadInfo()
    {
        // 설정 로드 시도.
        // Load file: setup.
        m_isSoundBGM = DataSerializeMgr.GetBool("SoundBGM", true);
		m_isSoundEffect = DataSerializeMgr.GetBool("SoundEffect", true);
		m_Speed = DataSerializeMgr.GetInt("Speed", 1);

        return true;
    }

    // 사운드 on off.
	public void SetSoundEffect(bool isEnable)
    {
		m_isSoundEffect = isEnable;
        QSoundMgr.Get.SetEnable(m_isSoundEffect);
    }

    // Bgm on off.
    public void SetBGM(bool isEnable)
    {
        m_isSoundBGM = isEnable;
        QBgmMgr.Get.SetEnable(m_isSoundBGM);
    }

    // 사운드 활성화 여부.
    public bool IsSoundEffectEnable()
    {
        return m_isSoundEffect;
    }

    public bool IsBgmEnable()
    {
        return m_isSoundBGM;
    }

	// 속도 설정.
	public void SetSpeed(int speed)
	{
		// 숫자 확인후 설정.
		if(0 < speed && speed < 4)
		{
			m_Speed = speed;
		}
	}

	// 속도 리턴.
	public int GetSpeed()
	{
		return m_Speed;
	}
}
