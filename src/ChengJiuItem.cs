/*
 * Shows one achievement row and sets whether its claim button can be used. UpdateItem decodes the
 * saved proChengJiuInfo and picks a branch by ItemType. The branch's claim counter n (how many
 * times the row has been claimed) sets the next target as (n+1) times a step and the reward shown
 * as a formula in n. The button is enabled only when the player's matching progress value has
 * reached the target. ClickChengJiuItem grants the reward with the same formulas and calls
 * UpdateItem again, so the two files must change together.
 */
using UnityEngine;

public class ChengJiuItem : MonoBehaviour {

    /// <summary>
    /// Set per row; the default of -1 matches no branch, so UpdateItem then only decodes the data
    /// and changes nothing on screen.
    /// </summary>
    public int ItemType = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Refreshes every time the row becomes active, so targets and button states reflect progress
    /// made while it was hidden.
    /// </summary>
    void OnEnable()
    {
        UpdateItem();
    }

	public void UpdateItem()
	{
		// Child objects named Label_Name, Label, SpriteIcon, SpriteItem and Button (with a
		// Background child) must exist under this row, because every branch looks them up by name.
		string info = PlayerPrefs.GetString("ChengJiuInfo");
		byte[] data = ProtoManager.Instance.StringToBytes(info);
		proChengJiuInfo cinfo = ProtoManager.Instance.ToObj<proChengJiuInfo>(data);

		//总飞行次数
		if (ItemType == 1)
		{
			// Type 1 steps by 10 flights and rewards 50 more Core per claim; with
			// CurrentPlayTimeGet 2, the target is 30 flights and the reward shown is x150.
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "总飞行次数" + ((cinfo.CurrentPlayTimeGet + 1) * 10) + "次";
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + (50 + (cinfo.CurrentPlayTimeGet) * 50);

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, true);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, false);

			//飞行总数尚未到达
			if(Global.PlayerInfo.TotalPlayCount < (cinfo.CurrentPlayTimeGet + 1) * 10)
			{
				// Both branches set the same sprite name, so only isEnabled differs between the
				// reached and not-reached states.
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}
		}
		//金币获得总数
		else if (ItemType == 2)
		{
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "金币获得总数" + ((cinfo.CurrentCoreGet + 1) * 1000);
			// The reward is capped at 200, so from n = 3 on it stays at 200. For example, n = 2
			// gives 150 and n = 3 gives 200.
			int reward = 50 + (cinfo.CurrentCoreGet) * 50;
			if (reward > 200)
			{
				reward = 200;
			}
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + reward;

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, true);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, false);

			// Progress here is CurrentTotalCore from the saved record rather than a PlayerInfo
			// field. That total grows through GetItem and through the Core rewards of types 1, 2
			// and 3.
			if (cinfo.CurrentTotalCore < (cinfo.CurrentCoreGet + 1) * 1000)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}

			// Checked last, so once 98 claims have been made the button is disabled and given
			// sprite "3", whatever the result of the target check above.
			if(cinfo.CurrentCoreGet >= 98)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "3";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
		}
		//总击落达到
		else if(ItemType == 3)
		{
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "总击落达到" + ((cinfo.CurrentPlaneDestroyGet + 1) * 300);
			// Type 3 steps by 300 total kills and rewards 100 more per claim; with n = 1, the
			// target is 600 kills and the reward shown is x200.
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + (100 + (cinfo.CurrentPlaneDestroyGet) * 100);

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, true);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, false);

			if (Global.PlayerInfo.TotalKill < (cinfo.CurrentPlaneDestroyGet + 1) * 300)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}
		}
		//BOSS击落达到
		else if (ItemType == 4)
		{
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "BOSS击落达到" + ((cinfo.CurrentBossDestroyGet + 1) * 20);
			// Types 4 and 5 show the item sprite instead of the currency icon, and their reward
			// grows by 2 per claim: 1, 3, 5 and so on.
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + (1 + (cinfo.CurrentBossDestroyGet) * 2);

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, false);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, true);

			if (Global.PlayerInfo.TotalBossKill < (cinfo.CurrentBossDestroyGet + 1) * 20)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}
		}
		//单次击落达到
		else if (ItemType == 5)
		{
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "单次击落达到" + ((cinfo.CurrentPlaneDestroyOnceGet + 1) * 300);
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + (1 + (cinfo.CurrentPlaneDestroyOnceGet) * 2);

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, false);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, true);

			// Compared against HighKill, a single best value, rather than a running total, with a
			// step of 300 per claim.
			if (Global.PlayerInfo.HighKill < (cinfo.CurrentPlaneDestroyOnceGet + 1) * 300)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}
		}
		//钻石获得总数
		else if (ItemType == 6)
		{
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "钻石获得总数" + ((cinfo.CurrentCrystalGet + 1) * 100);
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + (5 + (cinfo.CurrentCrystalGet) * 5);

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, true);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, false);

			// Only this branch sets the icon sprite, to "Crystal"; the other icon branches leave
			// whatever sprite the icon already has.
			transform.FindChild("SpriteIcon").GetComponent<UISprite>().spriteName = "Crystal";

			if (cinfo.CurrentTotalCrystal < (cinfo.CurrentCrystalGet + 1) * 100)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}
		}
		//体力消耗达到
		else if (ItemType == 7)
		{
			// The target steps by 5 and is checked against TotalPlayCount, the same counter type 1
			// uses. With n = 0, five plays enable the button.
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = "体力消耗达到" + ((cinfo.CurrentTiliGet + 1) * 5);
			transform.FindChild("Label").GetComponent<UILabel>().text = "x" + (1 + (cinfo.CurrentTiliGet) * 2);

			NGUITools.SetActive(transform.FindChild("SpriteIcon").gameObject, false);
			NGUITools.SetActive(transform.FindChild("SpriteItem").gameObject, true);

			transform.FindChild("SpriteItem").GetComponent<UISprite>().spriteName = "MAGNETICRANGE";

			if (Global.PlayerInfo.TotalPlayCount < (cinfo.CurrentTiliGet + 1) * 5)
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "按钮 (1)";
				transform.FindChild("Button").GetComponent<UIButton>().isEnabled = true;
			}
		}
	}
}
