/*
 * Continue offer after the player ship is lost. ShowDialog opens it; OnContinueClick pays for the
 * continue through MoneyUtils.continueGame. A paid continue goes on with the next unlocked main ship
 * not used yet in this game, respawned through PlayerControlMgr, and closes the dialog; an unpaid one
 * leaves it open.
 */
using UnityEngine;

public class ContinueGameDialog : MonoBehaviour
{
    public int continuePrice = 2;

    public void ShowDialog()
    {
        gameObject.SetActiveRecursively(true);
    }

    void OnContinueClick()
    {
        MoneyUtils.continueGame(continuePrice, OnContinueResult, "continue");
    }

    void OnContinueResult(bool isSuccess)
    {
        if (!isSuccess)
            return;

        gameObject.SetActiveRecursively(false);

        GameInfo gameInfo = Global.PlayerInfo.GameInfo;
        foreach (MainShipInfo ship in Global.PlayerInfo.Inventory.MainShipList)
        {
            if (!ship.IsLocked && !gameInfo.UsedMainShip.Contains(ship.Detail.PlaneType))
            {
                gameInfo.CurrentMainShipIdx = ship.Idx;
                break;
            }
        }
        GameObject.Find("PlayerControlMgr").SendMessage("ContinueGame");
    }
}
