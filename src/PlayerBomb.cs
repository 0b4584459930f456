/*
 * Player bomb: OnPlayerBomb drops bombPrefab at the ship, empties the bomb gauge and counts the bomb in
 * GameInfo (UsedPlayerBomb, OnUseBomb), unless GameInfo.CanUseBomb is off.
 */
using UnityEngine;

public class PlayerBomb : MonoBehaviour
{
    public GameObject bombPrefab;

    public void OnPlayerBomb()
    {
        GameInfo gameInfo = Global.PlayerInfo.GameInfo;
        if (!gameInfo.CanUseBomb)
            return;

        if (bombPrefab != null)
        {
            Global.PrefabMgr.Spawn(bombPrefab, transform.position, Quaternion.identity);
        }
        GetComponent<PlayerBombInfo>().bombPoint = 0;

        gameInfo.UsedPlayerBomb++;
        if (gameInfo.OnUseBomb != null)
        {
            gameInfo.OnUseBomb();
        }
    }
}
