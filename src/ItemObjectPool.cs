using UnityEngine;
using System.Collections.Generic;

// A fixed set of list rows made under a grid: AllocItem hands out a free row (null when all are in use),
// FreeItem takes it back hidden, DeactiveAll hides the free rows again after the grid was switched on whole.
public class ItemObjectPool
{
    List<GameObject> m_freeItems = new List<GameObject>();
    List<GameObject> m_usedItems = new List<GameObject>();

    public void Init(GameObject parentGrid, GameObject itemPrefab, int count)
    {
        for (int i = 0; i < count; ++i)
        {
            GameObject item = NGUITools.AddChild(parentGrid, itemPrefab);
            NGUITools.SetActive(item, false);
            m_freeItems.Add(item);
        }
    }

    public GameObject AllocItem()
    {
        if (m_freeItems.Count == 0)
            return null;

        GameObject item = m_freeItems[m_freeItems.Count - 1];
        m_freeItems.RemoveAt(m_freeItems.Count - 1);
        m_usedItems.Add(item);
        NGUITools.SetActive(item, true);
        return item;
    }

    public void FreeItem(GameObject item)
    {
        if (!m_usedItems.Remove(item))
            return;
        NGUITools.SetActive(item, false);
        m_freeItems.Add(item);
    }

    public void DeactiveAll()
    {
        foreach (GameObject item in m_freeItems)
            NGUITools.SetActive(item, false);
    }
}
