using System;
using UnityEngine;

// 게스트아이디로 플레이한 플레이어의 정보를 저장하기 위한 클래스 
public class GuestGameData
{
    public DateTime lastPlayed;
    public int countPlayed;
}
