/*
 * Manages an NGUI grid inside a draggable clipped panel. It adds prefab rows, repositions or
 * clears them, and in Update keeps only the rows near the visible area active. After repositioning
 * m_oldPos is set to a value that no position equals, so the next frame recomputes which rows are shown.
 */
using UnityEngine;
using System.Collections;

public class ScrollViewMng : MonoBehaviour
{
	
	public GameObject RootGrid;			// 하위 Prefab 여들을을 복제해 오는 그리드
	public UIDraggablePanel DraggablePanel;	// 스크롤 뷰 드래그 지속컴포넌트
	private UIPanel panel;

	// Use this for initialization
	void Start ()
	{
		if (null == RootGrid) {
			RootGrid = gameObject;
		}

		panel = NGUITools.FindInParents<UIPanel> (gameObject);
	}
	
	public GameObject AddPrefab (GameObject prefab)
	{
		return NGUITools.AddChild (RootGrid, prefab);
	}
	
	public void ResetPosition ()
	{		
		RootGrid.GetComponent<UIGrid> ().Reposition ();
		NGUITools.FindInParents<UIPanel>(gameObject).Refresh();
		// Expects the UIDraggablePanel on the parent of RootGrid.
		RootGrid.transform.parent.GetComponent<UIDraggablePanel> ().ResetPosition ();
		m_oldPos = new Vector3 (float.NaN, float.NaN, float.NaN);
	}
	
	public void ResetScrollView ()
	{
		int size = RootGrid.transform.GetChildCount ();
		
		if (size <= 0) {
			return;
		}
		
		if (panel == null) {
			panel = NGUITools.FindInParents<UIPanel> (gameObject);
		}
		bool staticPanel = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Children are destroyed from last to first because DestroyImmediate removes each one at
		// once and would shift the indices of the ones after it. widgetsAreStatic stays off during
		// this and is restored afterwards.
		for (int i=size-1; i>=0; --i) {
			Transform tfObj = RootGrid.transform.GetChild (i);
			if (tfObj != null) {
				NGUITools.DestroyImmediate (tfObj.gameObject);
			}
		}


		DraggablePanel.RestrictWithinBounds (true);
		// Zeroing the spring target stops a running spring from pulling the emptied panel back to
		// its old offset.
		SpringPanel spanel = panel.GetComponent<SpringPanel> ();
		if (spanel != null) {
			Vector3 target = spanel.target;
			target.Set (0f, 0f, 0f);
			spanel.target = target;
		}
		
		panel.widgetsAreStatic = staticPanel;
		m_oldPos = Vector3.zero;
	}
	
	public ArrayList GetPrefabs ()
	{
		ArrayList list = new ArrayList ();
		
		int size = RootGrid.transform.GetChildCount ();
		for (int i=0; i<size; ++i) {
			list.Add (RootGrid.transform.GetChild (i).gameObject);
		}
		return list;
	}

	private Vector3 m_oldPos = Vector3.zero;
	void Update(){
		
		//움직였으면 체크함 

		if(panel == null)
		return;	

		if( m_oldPos != panel.transform.localPosition ){
			m_oldPos = panel.transform.localPosition;
			float cellHeight = RootGrid.GetComponent<UIGrid>().cellHeight;
			float frontVisibleSlot = (panel.clipRange.w/cellHeight);
			float center = frontVisibleSlot/2;
			// Example: clip height 400 and cellHeight 100 give 4 visible slots and a center of 2.
			// With clipRange.y at -500 the index is (2+500)/100 = 5, so after the margins of four
			// plus one on each side, rows 0 to 14 stay active.
			int index = (int)((center - panel.clipRange.y)/cellHeight);
			int forward = 4;
			int indexMin = index - forward;
			int indexMax = index + (int)frontVisibleSlot + forward;
			ChangeVisibleUpdate(RootGrid,(indexMin-1),(indexMax+1));
		}
			

	}


	private void ChangeVisibleUpdate(GameObject rootGrid, int indexMin, int indexMax){

		for(int i=0; i<rootGrid.transform.GetChildCount(); ++i){
			Transform childObj = rootGrid.transform.GetChild(i);
			if(i>=indexMin && i<=indexMax){
				NGUITools.SetActive(childObj.gameObject, true );
			}else{
				NGUITools.SetActive(childObj.gameObject, false );
			}
		}
	}



}
