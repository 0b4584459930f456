/*
 * Bridges KakaoManager to the KakaoSignIn API. Each method calls one KakaoSignIn operation and
 * hands its result string to the matching KakaoManager callback, and that callback decides the
 * next login step. The class is reached through a shared Singleton instance.
 */
using UnityEngine;

public class KakaoByAndroid
{
    static AndroidJavaClass mAnroidJavaClass;

    public static KakaoByAndroid Get
    {
        get
        {
            return Singleton<KakaoByAndroid>.Instance;
        }
    }

	// Use this for initialization
	public void Init () 
	{       
        KakaoManager.Get.kakaoInitResult(KakaoSignIn.Init());
	}

    public void Login()
    {
        KakaoManager.Get.kakaoLoginResult(KakaoSignIn.Login());
    }

    public void LocalUser()
    {
        if (KakaoSignIn.LoggedIn)
        {
            KakaoManager.Get.setLocalUserInfo(KakaoSignIn.User);
            KakaoManager.Get.setTokensFrom(KakaoSignIn.Tokens);
        }
        // The result is reported whether or not the user is logged in, so KakaoManager gets a
        // reply either way; user and token data are set only while logged in.
        KakaoManager.Get.kakaoLocalUserResult(KakaoSignIn.Result(KakaoSignIn.LoggedIn));
    }

    public void FriendList()
    {
        KakaoManager mgr = KakaoManager.Get;
        if (KakaoSignIn.LoggedIn)
        {
            // Friends are sent as a start call, one add per entry, then an end call. The start
            // call clears the manager's lists, so each sequence must begin with it.
            mgr.friends_AddStart(KakaoSignIn.Friends.Count.ToString());
            foreach (string info in KakaoSignIn.Friends) mgr.friends_Add(info);
            mgr.friends_AddEnd(KakaoSignIn.Friends.Count.ToString());
            mgr.appFriends_AddStart(KakaoSignIn.AppFriends.Count.ToString());
            foreach (string info in KakaoSignIn.AppFriends) mgr.appFriends_Add(info);
            mgr.appFriends_AddEnd(KakaoSignIn.AppFriends.Count.ToString());
        }
        mgr.kakaoFriendListResult(KakaoSignIn.Result(KakaoSignIn.LoggedIn));
    }

    public void SendMessage(string friendid, string msg)
    {
        KakaoManager.Get.kakaoSendMessageResult(KakaoSignIn.SendMessage(friendid, msg));
    }

    public void Logout()
    {
        KakaoManager.Get.kakaoLogoutResult(KakaoSignIn.Logout());
    }

    public void Unregister()
    {
        KakaoManager.Get.kakaoUnregisterResult(KakaoSignIn.Unregister());
    }
    public void SendPaymentInfo(string platform, string price, string currency)
    {
        // The platform, price and currency arguments are not passed on; only the login state is
        // reported back.
        KakaoManager.Get.SendPaymentInfoResult(KakaoSignIn.Result(KakaoSignIn.LoggedIn));
    }
    public void GuestLogin()
    {
        
    }
    public string GetAccountEmail ()
    {
        
        // Returns the KakaoSignIn email unchanged.
        return KakaoSignIn.Email;
    }
    	
}
