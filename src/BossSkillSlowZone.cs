/*
 * Keeps three lane objects in the order left, mid, right, so index 0 is left, 1 is mid and 2 is
 * right. Show lets callers display at most one of them at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossSkillSlowZone : MonoBehaviour
{
    public GameObject leftZone;
    public GameObject rightZone;
    public GameObject midZone;
    private List<GameObject> listSlowZone;

    // Use this for initialization
    void Start()
    {
        listSlowZone = new List<GameObject>();
        listSlowZone.Add(leftZone);
        listSlowZone.Add(midZone);
        listSlowZone.Add(rightZone);

        HideAll();
    }

    public void HideAll()
    {
        for (int i = 0; i < listSlowZone.Count; i++)
        {
            GameObject zone = listSlowZone[i];
            // Inspector slots left unassigned fail Unity's object check and are skipped.
            if (zone)
            {
                zone.SetActiveRecursively(false);
            }
        }
    }

    public void Show(int index)
    {
        HideAll();

        // HideAll has already run, so an index of 3 or more leaves every lane hidden.
        if (index >= listSlowZone.Count)
            return;

        GameObject zone = listSlowZone[index];
        if (zone)
        {
            zone.SetActiveRecursively(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
