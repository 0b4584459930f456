/*
 * Shows up to five star icons under RootGrid, which Start finds as StarSlot1 to StarSlot5 and
 * hides. It also keeps a running count that AddItem and DelItem change by one.
 */
using UnityEngine;

public class CommonBottomStarSlot : MonoBehaviour
{
	
	public GameObject RootGrid;
	public int ItemMaxCount = 5;
	public GameObject[] starObj = new GameObject[5];

	private int ItemCount = 0;
	// Use this for initialization
	void Start ()
	{
		for (int i=0; i<5; ++i) {
			Transform tf = RootGrid.transform.FindChild ("StarSlot" + (i + 1).ToString ());
			starObj [i] = tf.gameObject;
			NGUITools.SetActive (starObj [i], false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void SetStarItem (int value)
	{
		UpdateDelAllItem ();
		// The stored count is not capped. With ItemMaxCount 5, SetStarItem(7) shows five icons but
		// keeps ItemCount at 7, so a later DelItem gives 6 and still shows five.
		int minValue = Mathf.Min (value, ItemMaxCount);		
		for (int i=0; i<minValue; ++i) {
			NGUITools.SetActive (starObj [i], true);
		}
		
		ItemCount = value;
	}

	public void AddItem ()
	{
		ItemCount++;
		SetStarItem (ItemCount);
	}
		
	public void DelItem ()
	{
		ItemCount--;
		if (ItemCount < 0) {
			ItemCount = 0;		
		}
		SetStarItem (ItemCount);
	}

	void UpdateAddStar ()
	{
	}

	void UpdateDelItem ()
	{
	}
	
	void UpdateDelAllItem ()
	{
		for (int i=0; i<5; ++i) {
			NGUITools.SetActive (starObj [i], false);
		}
	}
}
