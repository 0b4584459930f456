using UnityEngine;

public class RankTabBase
{
    public virtual void Show()
    {
    }//Show()

    public virtual void Hide()
    {
    }//Hide()

    public virtual void Update()
    {
    }//Update()
}//RankTabBase class
