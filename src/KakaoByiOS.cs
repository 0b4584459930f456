/*
 * Offers the same set of methods as the Android bridge through a shared Singleton instance. Every
 * method body is empty, so no call reaches KakaoManager or reports a result.
 */
using UnityEngine;

public class KakaoByiOS
{
    public static KakaoByiOS Get
    {
        get
        {
            return Singleton<KakaoByiOS>.Instance;
        }
    }
    // Use this for initialization
    //초기화 작업..
    public void Init()
    {
       
    }

    public void Login()
    {
       
    }

    public void LocalUser()
    {
       
    }

    public void FriendList()
    {
       
    }

    public void SendMessage(string friendid, string msg)
    {
        
    }

    public void Logout()
    {
       
    }

    public void Unregister()
    {
       
    }
    public void GuestLogin()
    {
        
    }
    public void SendPaymentInfo(string platform, string price, string currency)
    {

    }
}
