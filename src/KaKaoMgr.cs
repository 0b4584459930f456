/*
 * Holds static client settings for a Kakao plugin and a connect hook that runs on first use. Every
 * operation method has an empty body, so calling it has no effect.
 */
using UnityEngine;

public class KaKaoMgr
{
    private static AndroidJavaObject _plugin;

    private static string CLIENT_ID = "YOUR_KAKAO_CLIENT_ID";
    private static string CLIENT_SECRET = "YOUR_KAKAO_CLIENT_SECRET";
    /// <summary>
    /// Built from CLIENT_ID while the static fields initialize, which run in text order, so this
    /// field must stay declared after CLIENT_ID.
    /// </summary>
    private static string CLIENT_REDIRECT = "kakao" + CLIENT_ID + "://exec";
    public static string PREF_KEY = "test.kakao.auth.pref.key";
    /// <summary>
    /// The static constructor runs KaKaoConnect once, before the first use of any static member.
    /// </summary>
    static KaKaoMgr()
    {
        KaKaoConnect();
    }

    public static void KaKaoConnect()
    {
    }

    public static void KaKaoLogin()
    {
    }

    public static void KaKaoLogOut()
    {
    }

    public static void KaKaoLocalUser() 
    {
    }

    public static void KaKaoFriendInfo()
    {
    }

    public static void FriendSendMessage(long userID, string Message, string strOS, string DeviceType, string Executeurl)
    {
    }

    public static void UnRegister()
    {
    }
}
