/*
 * Moves a helper craft that chases enemies inside the world bounds and goes back to a slot beside
 * the player. For three seconds after Start it stays put, and then FindPosition picks the player's
 * left or right child slot from the FollowObject side. After that, each frame it keeps or replaces
 * its target. It disables FollowObject while chasing and re-enables it when it has no target or
 * has reached the slot.
 */
using UnityEngine;
// 회피 구간에서 따라가는 보조기 
public class SubTargetFollowObject : MonoBehaviour {	

	FollowObject followObject; // 본체 (본체위치, 구간 체크 등)
	GameObject returnObject;    // 출발 위치 	
	public GameObject targetObject; // 목적지 적 

	Vector3 oldPos;
	
	public float speed = 1000.0f;    // 따라가는 속도
	public float offsetTargetPosZ = -230.0f;// 대상 몬스터보다 뒤쪽에 있도록 거리 넣어주기
	/// <summary>
	/// This matches the Invoke delay in Start, so chasing does not begin before FindPosition has
	/// chosen the return slot.
	/// </summary>
	float pauseTime = 3.0f;
	
	
	// Use this for initialization
	void Start () {
		followObject = GetComponent<FollowObject>();	
		Invoke("FindPosition",3.0f);
		
		oldPos = transform.position;
	}
	
	// 본체위치 찾아오기 
	void FindPosition()
	{	
		GameObject player = GameObject.FindWithTag("Player");		
		if(null != followObject && null != player)
			{
			if(followObject.GetSidePosition() == FollowObject.eSidePosition.Left)
			{				
				returnObject = player.transform.Find("childLeft").gameObject;				
			}
			else		
			{			
				returnObject = player.transform.Find("childRight").gameObject;
			}
		}		
	}
	
	Bounds bound
	{
		get { return Global.WorldBound.worldBound; }
	}

	// Update is called once per frame
	void Update () 
	{
		if(pauseTime > 0)
		{
			pauseTime -= Time.deltaTime;			
			oldPos = transform.position;
			return;
		}
		
		// A new target is sought when the current one is gone, inactive, outside the world bounds,
		// or is the return slot. So while returning, every frame checks again for enemies.
		if(null == targetObject || targetObject.active == false || targetObject == returnObject || (targetObject != returnObject && IsIn(targetObject) == false))
		{
			targetObject = SeekTarget();
		}

		if(null == targetObject) {
			SetFollowObjectEnabled(true);
			oldPos = transform.position;
			return;
		}
		
		Vector3 dir = targetObject.transform.position - transform.position;
		
		if(targetObject != returnObject)
		{
			dir.z += offsetTargetPosZ;
		}
		
		// 목표 지점과 비슷하면 본체 이동 
		if(targetObject == returnObject && dir.magnitude <30.0f)
		{
			SetFollowObjectEnabled(true);
			oldPos = transform.position;

			transform.position = returnObject.transform.position;
			// Zeroing localPosition after the world snap leaves the craft at its parent's origin.
			transform.localPosition = Vector3.zero;
			return;
		}
			
		SetFollowObjectEnabled(false);
		
		if(null != followObject)
		{
			transform.rotation = followObject.GetInitRot(); // 초기 기체의 각도 보내주기 
		}
		
		if(dir.magnitude < 30.0f) // 적이 가깝다면 위치를 적하고 같게, 적과 자신과의 거리는 offsetTargetPosZ 로 보정
		{
			transform.position = new Vector3(targetObject.transform.position.x, targetObject.transform.position.y, targetObject.transform.position.z + offsetTargetPosZ);
		}
		else 
		{
			float step = speed;    // 회피 발사체 스피드 
			dir.Normalize();
			// It moves from the stored position along the normalised direction; at speed 1000 and
			// 0.02 s smoothed delta, that is 20 units this frame.
			transform.position = oldPos + (dir * Time.smoothDeltaTime * step); // 이동 벡터 
		}
		
		oldPos = transform.position;
	}
	
	GameObject SeekTarget()
	{
		GameObject[] enemyList = GameObject.FindGameObjectsWithTag("Enemy");
		
		System.Collections.Generic.List<GameObject> targetList = new System.Collections.Generic.List<GameObject>(); 
		
		foreach(GameObject enemy in enemyList)
		{			
			if(false == enemy.active)
				continue;
				
			GameObject targetObj = enemy;
			
			GameObject enemyBone = GuidedBullet.GetEnemyBone(enemy);
			if(null != enemyBone)
			{				
				targetObj = enemyBone;
			}
			
			if(IsIn(targetObj) == false)
			{
				continue;
			}			
			targetList.Add(targetObj);					
		}
		
		if(targetList.Count == 0)
		{
			return returnObject;
		}
		
		else
		{	
			// Picks uniformly among active, in-bound enemies, preferring the bone from
			// GuidedBullet.GetEnemyBone; with none, it heads back to the return slot.
			int rndTarget = Random.Range(0, targetList.Count);
			return targetList[rndTarget];
		}		
	}
	
	void SetFollowObjectEnabled(bool enabled)
	{
		if(null == followObject)
			return;
		
		followObject.enabled = enabled;
	}
	
	/// <summary>
	/// Only x and z are tested against the world bound; y is ignored, and points exactly on an edge
	/// count as inside.
	/// </summary>
	bool IsIn(GameObject target)
	{
		if( bound.max.z < target.transform.position.z || 
		    bound.max.x < target.transform.position.x ||
		    bound.min.z > target.transform.position.z ||
			bound.min.x > target.transform.position.x)
		{
			return false;
		}
		
		return true;
	}
}
