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
    public void SendPaymentInfo(string platform, string price, string currency)
    {

    }
    public void GuestLogin()
    {
        
    }
    public string GetAccountEmail ()
    {
        
        return string.Empty ;
    }
    	
}
