/*
 * Displays one row of a ranking table (rank number, name and score code), with the local player's
 * row shown in red under a fixed label.
 */
using UnityEngine;

public class PlayerRankItem : MonoBehaviour {
    [SerializeField]private UILabel m_rank;
    [SerializeField]private UILabel m_name;
    [SerializeField]private UILabel m_code;

    void Start () {}

    /// <summary>
    /// Labels are centered in Awake, before setData or clean can fill them.
    /// </summary>
    void Awake () {
        m_rank.pivot = UIWidget.Pivot.Center;
        m_name.pivot = UIWidget.Pivot.Center;
        m_code.pivot = UIWidget.Pivot.Center;
    }

    void Update () {}

    public void setData(int rank,string name,long code,int rid) {
        m_rank.text = rank.ToString();
        // The role ID is turned into text so it can be compared with the player's string user ID.
        if(rid.ToString() == Global.PlayerInfo.UserID){
            m_name.text = "我";
            m_name.color = Color.red;
        }else{
            m_name.text = name.ToString();
            m_name.color = Color.white;
        }
        
        m_code.text = code.ToString();
    }
    public void clean() {
        m_rank.text = string.Empty;
        m_name.text = string.Empty;
        m_code.text = string.Empty;
    }
}
