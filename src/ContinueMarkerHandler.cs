/*
 * Drives three plane icons, ICO_PLANE1 to ICO_PLANE3, from the remaining continue chances. Icons
 * beyond the count are hidden at start. After each player-play event, icons at or past the new
 * count switch to the background sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContinueMarkerHandler : MonoBehaviour
{
    private List<UISprite> chanceIcon = new List<UISprite>();

    // Use this for initialization
    private void Start()
    {
        int remain = Global.PlayerInfo.GameInfo.ContinueChance;

        for (int i = 0; i < 3; i++)
        {
            chanceIcon.Add(transform.FindChild(string.Format("ICO_PLANE{0}", i + 1)).GetComponent<UISprite>());

            // With 2 chances left, index 2 (ICO_PLANE3) is hidden and the first two stay visible.
            if (i >= remain)
            {
                chanceIcon[i].enabled = false;
            }
        }

        Global.PlayerInfo.GameInfo.OnPlayerPlay += OnContinueGame;
  }

    void OnDestroy()
    {
        if (null != Global.PlayerInfo.GameInfo)
            Global.PlayerInfo.GameInfo.OnPlayerPlay -= OnContinueGame;
    }

    private void OnContinueGame()
    {
        int myChance = Global.PlayerInfo.GameInfo.ContinueChance;
        for (int i = 0; i < 3; ++i)
        {
            // Dropping from 2 chances to 1 swaps indices 1 and 2 to the background sprite. Index 2
            // is already disabled, so only the second icon visibly changes.
            if (myChance <= i)
            {
                chanceIcon[i].spriteName = "INGAME_PLANE_BG";
            }
        }
    }
}
