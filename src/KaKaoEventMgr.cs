/*
 * Passes string payloads from methods called by name on this object on to static events, so
 * listeners can subscribe without holding a reference to the component. Each public method raises
 * its matching event only when that event has subscribers.
 */
using UnityEngine;
using System;

public class KaKaoEventMgr : MonoBehaviour
{
    public static event Action<string> KaKaoLoginEvent = null;
    public static event Action<string> KaKaoLogOutEvent = null;
    public static event Action<string> KaKaoLocalUserEvent = null;
    public static event Action<string> KaKaoFriendInfoEvent = null;
    public static event Action<string> KaKaoSendMessageEvent = null;
    public static event Action<string> KaKaoRegisterEvent = null;
	// Use this for initialization
    void Awake()
    {
		// Renames the GameObject to the class name, "KaKaoEventMgr", so a lookup by that name
		// reaches this object.
		this.gameObject.name = this.GetType().ToString();

        // Keeps the object alive across scene loads, so the events can still be raised after a
        // level change.
        DontDestroyOnLoad(this);
		
	}
	
    public void KaKaoLogin(string strData)
    {
        if (null != KaKaoLoginEvent)
        {
            KaKaoLoginEvent(strData);
        }
    }

    public void KaKaoLogOut(string strData)
    {
        if (null != KaKaoLogOutEvent)
        {
            KaKaoLogOutEvent(strData);
        }
    }

    public void LocalUser(string strData)
    {
        if (null != KaKaoLocalUserEvent)
        {
            KaKaoLocalUserEvent(strData);
        }
    }

    public void KaKaoFriendInfo(string strData)
    {
        if (null != KaKaoFriendInfoEvent)
        {
            KaKaoFriendInfoEvent(strData);
        }
    }

    public void KaKaoSendMessage(string strData)
    {
        if (null != KaKaoSendMessageEvent)
        {
            KaKaoSendMessageEvent(strData);
        }
    }

    public void KaKaoRegister(string strData)
    {
        if (null != KaKaoRegisterEvent)
        {
            KaKaoRegisterEvent(strData);
        }
    }
}
