using UnityEngine;

[System.Serializable]
public class RecordTabInfo : RankTabBase
{
    public delegate void funcItemRefresh(GameObject rootGrid, GameObject itemPrefeb);

    /// <summary>
    /// 아이템 프리팹 오브젝트.
    /// </summary>
    public GameObject m_objItem;

    // 그리드 루트 오브젝트.
    public GameObject m_objGrid;

    // 전체 오브젝트.
    public GameObject m_objPanel;

    // 랭킹 업데이트 함수.
    private funcItemRefresh m_funcItemRefresh = null;

    // 그리드.
    private UIGrid m_uiGrid;

    // 전체 판넬.
    private UIPanel m_uiPanel;

    // 드래그판넬.
    private UIDraggablePanel m_uiDragPanel;

    // 초기화.
    public void Init(funcItemRefresh funcItemRefresh)
    {
        m_funcItemRefresh = funcItemRefresh;

        // 그리드 얻어오기.
        m_uiGrid = m_objGrid.GetComponent<UIGrid>();

        // 패널 얻어 오기.
        m_uiPanel = m_objPanel.GetComponent<UIPanel>();
        m_uiDragPanel = m_objPanel.GetComponent<UIDraggablePanel>();
    }

    // 보여지는 경우.
    override public void Show()
    {
        // 그리드 보여지게.
        NGUITools.SetActive(m_objGrid, true);

        // 전체 정보 체크해서 새로 갱신.
        if (m_funcItemRefresh != null)
        {
            m_funcItemRefresh(m_objGrid, m_objItem);

            m_uiPanel.Refresh();
            m_uiDragPanel.ResetPosition();

            m_uiGrid.Reposition();
        }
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
    }
}
