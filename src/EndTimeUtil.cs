using UnityEngine;

public class EndTimeUtil
{
    private System.DateTime m_startTime;        // 시작시점.
    private System.DateTime m_endTime;          // 끝나는 시점.
    private int m_leftTime;                     // 남은 시간.

    // 기본 생성자.
    public EndTimeUtil()
    {
    }

    // 정보 갱신.
    public void SetLeftSecond(System.DateTime startTime, int leftTime)
    {
        m_leftTime = leftTime;
        m_startTime = startTime;

        m_endTime = m_startTime.AddSeconds(m_leftTime);
    }

    // 끝나는 시간 리턴.
    public System.DateTime GetEndTime()
    {
        return m_endTime;
    }

    // 지정 시간이 끝나는지 체크.
    public bool IsOverEndTime()
    {
        return System.DateTime.Now > m_endTime;
    }
}
