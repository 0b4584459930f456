/*
 * Static hub for game-wide constants, typed preference tables and shortcuts to the game's single
 * instances. Most properties forward to a static Instance or Get of another class. PrefabMgr goes
 * through Singleton<QPrefabMgr>, so its first read constructs the manager, which then looks up the
 * "Prefabs" pool. WorldBound also brings its target camera in line with the current main camera
 * before it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
///////////////////////////////////////////////////////////////////////////////////////
/////////////////////////// Global functions //////////////////////////////////////////
///////////////////////////////////////////////////////////////////////////////////////
// usage:
// var instance = Global.SingletonName;
// instance.Method(~);
//////////////////////////////////////////////////////////////////////////////////////


public class Global
{
    
    public static readonly float Gravity = -0.98f;
    public static readonly float Friction = 0.8f;
    public static float FlowSpeed = 20f;
    // Preferences variables
    private static Dictionary<Type,IDictionary> vars = new Dictionary<Type, IDictionary>();
    /// <summary>
    /// Keeps one dictionary per value type, created on the first request and reused after that. For
    /// example, a value set with Variables&lt;int&gt;()["x"] = 3 is seen by a later
    /// Variables&lt;int&gt;() call, while Variables&lt;float&gt;() has its own table. The cast
    /// holds because the entry for typeof(T) is only ever created here, as a Dictionary&lt;string,
    /// T&gt;.
    /// </summary>
    public static Dictionary<string,T> Variables<T>() {
        Type type = typeof(T);
        if (!vars.ContainsKey(type)) vars[type] = new Dictionary<string, T>();
        return (Dictionary<string, T>) vars[type];
    }
    // singletons

    public static WorldBound WorldBound
    {
        get
        {
            // TargetCamera is reassigned only when the main camera differs, so a camera swap is
            // picked up on the next access.
            if(Camera.mainCamera != WorldBound.Instance.TargetCamera)
            {
                WorldBound.Instance.TargetCamera = Camera.mainCamera;
            }
            return WorldBound.Instance;
        }
    }

    public static ObjectPool ObjectPool
    {
        get
        {
            return ObjectPool.Instance;
        }
    }

    public static PlayerInfo PlayerInfo
    {
        get
        {
            return PlayerInfo.Instance;
        }
    }

    public static GroupInfo GroupInfo
    {
        get
        {
            return GroupInfo.Instance;
        }
    }

    public static ClientInfo ClientInfo
    {
        get
        {
            return ClientInfo.Instance;
        }
    }

    public static AccountInfo AccountInfo
    {
        get
        {
            return AccountInfo.Instance;
        }
    }
    public static float FlyDistance { get; set; }

    public static QPrefabMgr PrefabMgr
    {
        get
        {
            return Singleton<QPrefabMgr>.Instance;
        }
    }
    public static QGameDataMgr GameDataMgr
    {
        get
        {
            return QGameDataMgr.Get;
        }
    }

    public static ShopBuyMsg ShopBuyMsg
    {
        get
        {
            return ShopBuyMsg.Instance;
        }
    }
    public static SpawnEnemyMgr SpawnMgr
    {
        get { return SpawnEnemyMgr.Get; }
    }
    public static SpawnStreamEnemyMgr SpawnStreamMgr
    {
        get { return SpawnStreamEnemyMgr.Get; }
    }
    public static SpawnTutorialEnemyMgr SpawnTutorialMgr
    {
        get { return SpawnTutorialEnemyMgr.Get; }
    }
    public static UtilFunc UtilFunction
    {
        get
        {
            return UtilFunc.Instance;
        }
    }
    public static TopMenuEvent.TopMenuPanelType LobbyPanelType { get; set; }
    public static PlayerDirection PlayerDirectionMgr
    {
        get { return PlayerDirection.Get; }
    }
}
