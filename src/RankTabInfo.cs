using UnityEngine;

[System.Serializable]
public class RankTabInfo : RankTabBase
{
    /// <summary>
    /// 아이템 프리팹 오브젝트.
    /// </summary>
    public GameObject m_objItem;

    /// <summary>
    /// 전체 오브젝트.
    /// </summary>
    public GameObject m_objPanel;

    // 그리드 루트 오브젝트.
    public GameObject m_objGrid;

    // 위치 체크용 변수.
    private Vector3 m_oldPos;

    // 랭킹 전용 헬퍼.
    private RankGridHelper m_helperGrid = new RankGridHelper();

    // 초기화.
    public void Init(RankGridHelper.SortFunc funcSort, RankGridHelper.UpdateItemFunc funcUpdateItem)
    {
        // 그리드 헬퍼 초기화.
        m_helperGrid.Init(m_objPanel, m_objGrid, m_objItem, funcSort, funcUpdateItem);
        m_oldPos = m_objPanel.transform.localPosition;
	}

    // 보여지는 경우.
    override public void Show()
    {
        // 그리드 보여지게.
        NGUITools.SetActive(m_objGrid, true);

        // 전체 정보 체크해서 새로 갱신.
        m_helperGrid.Refresh();
        m_oldPos = m_objPanel.transform.localPosition;
    }

    // 숨겨지는 경우.
    override public void Hide()
    {
        // 그리드 숨기기.
        NGUITools.SetActive(m_objGrid, false);
    }

    // 업데이트.
    override public void Update()
    {
        if (null == m_objPanel) return;

        // 위치가 바뀌었는지 체크해서 그리드 업데이트하기.
        if(m_oldPos != m_objPanel.transform.localPosition)
        {
            m_oldPos = m_objPanel.transform.localPosition;
            m_helperGrid.UpdateGridPos();
        }
    }

    // 그리드 헬퍼 얻기.
    public RankGridHelper GetGridHelper()
    {
        return m_helperGrid;
    }
}
