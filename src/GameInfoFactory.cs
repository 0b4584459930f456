/*
 * Builds the GameInfo for a new run based on scene and login state. The tutorial scene gets a
 * fixed Saver1 ship, and a missing access token gets a guest Saver1 ship. Otherwise the index of
 * the player's current main ship is set, and the GameInfo setter looks that ship up in the
 * inventory.
 */
using UnityEngine;

public class GameInfoFactory
{
    public static GameInfo Create()
    {
        // The tutorial check comes first, so it wins even when an access token is stored.
        if (Application.loadedLevelName == "TutorialGameScene")
        {
            return createTutorialGame();
        }
        else if (string.IsNullOrEmpty(Global.AccountInfo.AccessToken))
        {
            return createGuestGame();
        } 
        else
        {
            return createStageGame();
        }
    }

    private static GameInfo createTutorialGame()
    {
        GameInfo gameInfo = new GameInfo();
        gameInfo.CurrentMainShip = new MainShipInfo(PlayerInfoHelper.CreateMainShip(0, MAIN_PLANE_TYPE.Saver1, 1, 1, 1));
        return gameInfo;
    }

    private static GameInfo createGuestGame()
    {
        GameInfo gameInfo = new GameInfo();
        gameInfo.CurrentMainShip = PlayerInfoHelper.CreateMainShip(1, MAIN_PLANE_TYPE.Saver1, 1, 1, 1);
        return gameInfo;
    }

    private static GameInfo createStageGame()
    {
        GameInfo gameInfo = new GameInfo();
        gameInfo.CurrentMainShipIdx = Global.PlayerInfo.CurrentMainShip.Idx;
		return gameInfo;
    }
}
