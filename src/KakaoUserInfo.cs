/// <summary>
/// Plain string holders for a Kakao user's account, with its access and refresh tokens, and for a
/// friend and an app friend; the two friend classes carry the same four fields.
/// </summary>
public class KakaoUserInfo
{
    public string user_id;
    public string nickname;
    public string profile_image_url;
    public string accessToken;
    public string refreshToken;
}

public class KakaoFriendInfo
{
    public string user_id;
    public string nickname;
    public string profile_image_url;
    public string message_blocked;
}

public class KakaoAppFriendInfo
{
    public string user_id;
    public string nickname;
    public string profile_image_url;
    public string message_blocked;
}
