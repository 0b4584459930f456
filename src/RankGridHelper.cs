/*
 * Virtualizes a scrolling NGUI grid: only rows near the visible clip area get item objects, which
 * are taken from a pool and keyed by row index. Init must run first to read the panel, grid and
 * cell height and to size the pool. Refresh sorts through the caller's callback, resets the scroll
 * and redraws, and UpdateGridPos redraws for the current scroll position. The caller's update
 * callback fills an item for a row index and returns false when that row has no data, which sends
 * the item back to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankGridHelper
{
    public delegate void SortFunc();
    public delegate bool UpdateItemFunc(int index, GameObject itemObj);
    //function
    private SortFunc m_funcSort;
    private UpdateItemFunc m_funcUpdateItem;


    //auto processing
    private GameObject m_objPanel;
    private GameObject m_objGrid;
    private GameObject m_objItem;
    private UIGrid m_uiGrid;
    private UIPanel m_uiPanel;
    private UIDraggablePanel m_uiDragPanel;

    //property
    private int m_drawCount;//화면에 표시한 아이템수 
    private float m_itemOffsetY;
    private float m_itemHeight;
    private bool m_isFirstDraw = true;//최초 그리기 인지 여부
    private int m_lastDrawMinY = -1;
    private int m_lastDrawMaxY = -1;

    //item object pool
    ItemObjectPool m_poolItemObj = new ItemObjectPool();

    //그려진 아이템
    Dictionary<int, GameObject> m_drawObj = new Dictionary<int, GameObject>();


    public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, SortFunc funcSort, UpdateItemFunc funcUpdateItem)
    {
        m_funcSort = funcSort;
        m_funcUpdateItem = funcUpdateItem;

        m_objPanel = objPanel;
        m_objGrid = objRootGrid;
        m_objItem = objItem;
        m_uiGrid = m_objGrid.GetComponent<UIGrid>();
        m_uiPanel = m_objPanel.GetComponent<UIPanel>();
        m_uiDragPanel = m_objPanel.GetComponent<UIDraggablePanel>();
        m_itemHeight = m_uiGrid.cellHeight;
        // Rows visible at once are the clip height divided by the cell height, truncated. A
        // 400-high clip with 80-high cells gives 5 rows, an offset of 200 and a pool of 15
        // objects.
        m_drawCount = (int)(m_uiPanel.clipRange.w / m_itemHeight);
        m_itemOffsetY = m_drawCount / 2.0f * m_itemHeight;
        m_poolItemObj.Init(m_objGrid, m_objItem, m_drawCount*3);
    }//Init()


    public void Refresh()
    {
        if (m_funcSort != null)
        {
            m_funcSort();
        }
        m_uiPanel.Refresh();
        m_uiDragPanel.ResetPosition();
        m_poolItemObj.DeactiveAll();
        UpdateGridPos();
    }//Refresh()

    public void UpdateGridPos()
    {
        if (null == m_uiPanel)
        {
            return;
        }

        // With 80-high cells and 5 visible rows, a clip y of -600 gives adjustY -400 and a first
        // visible row of 5. Adding four rows of overdraw on each side gives a drawn range of rows
        // 1 to 14. The lower bound is clamped at 0.
        float adjustY = m_uiPanel.clipRange.y + m_itemOffsetY;
        int cur_showMinY = (int)(-adjustY / m_itemHeight);
        int cur_overDraw = 4;
        int showMinY = cur_showMinY - cur_overDraw;
        int showMaxY = cur_showMinY + m_drawCount + cur_overDraw;
        if (showMinY < 0)
        {
            showMinY = 0;
        }
        
        List<int> listFree = new List<int>();
        List<int> listDraw = new List<int>();

        if (m_isFirstDraw)
        {
            m_isFirstDraw = false;
            for (int index = showMinY; index <= showMaxY; index++)
            {
                listDraw.Add(index);
            }
        }
        else
        {
            //그려야할길이
            for (int index = showMinY; index <= showMaxY; index++)
            {
                listDraw.Add(index);
            }

            //지워야할길이
            for (int index = m_lastDrawMinY; index <= m_lastDrawMaxY; index++)
            {
                // Rows from the previous range that fall outside the new one are returned to the
                // pool; on the first draw there is no previous range, so nothing is freed.
                if (index < showMinY || index > showMaxY)
                {
                    listFree.Add(index);
                }//if
            }
        }

        //가장자리 업데이트    
        foreach (int index in listFree)
        {
            if (!m_drawObj.ContainsKey(index))
            {
                continue;
            }
            m_poolItemObj.FreeItem(m_drawObj[index]);
            m_drawObj.Remove(index);
        }

        //보이는 부분만 그림
        foreach (int index in listDraw)
        {
            GameObject objItem;
            // Rows already drawn reuse their object, and new rows take one from the pool; a null
            // from the pool just skips the row.
            if (m_drawObj.ContainsKey(index))
            {
                objItem = m_drawObj[index];
            }
            else
            {
                objItem = m_poolItemObj.AllocItem();
            }
            if (null == objItem)
            {
                continue;
            }
            if (m_funcUpdateItem != null && !m_funcUpdateItem(index, objItem))
            {
                m_poolItemObj.FreeItem(objItem);
                m_drawObj.Remove(index);
                continue;
            }
            // Row i sits i cell heights below the grid origin, so row 0 is at the top.
            objItem.transform.localPosition = new Vector3(0, -m_itemHeight * index, 0);
            if (!m_drawObj.ContainsKey(index))
            {
                m_drawObj.Add(index, objItem);
            }
        }

        m_lastDrawMinY = showMinY;
        m_lastDrawMaxY = showMaxY;
    }//UpdateGridPos()

    public Dictionary<int,GameObject> GetDrawContainer()
    {
        return m_drawObj;
    }
}//RankGridHelper class
