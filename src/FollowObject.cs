/*
 * Keeps a follower object posed beside the player and, for Trooper subs, lets it fly off at
 * enemies. Start records offsets from the parent and the player, picks a side by comparing x
 * positions, and fixes a base rotation. Init turns on target following and schedules FindPosition,
 * which sets the player's childLeft or childRight node as the home point in returnObject. Update
 * either keeps formation through UpdateFollow or, once pauseTime runs out, steers toward an enemy
 * from SeekTarget, stepping from oldPos each frame.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {

	private GameObject followObject;


	private UnityEngine.Vector3 position;
	private UnityEngine.Transform followTransform;
	
	private WeaponChildEquip weaponEquip;
	private WeaponChild weapon;
	
	public float shotTime = 0.1f;
	public float pauseTime = 3.0f;
	
	private UnityEngine.Quaternion initRot;
	
	private UnityEngine.GameObject weaponObject = null;
	private UnityEngine.GameObject child;
	
	private bool targetFollow = false;
	
	public float targetFollowSpeed = 1000;
	
	private Bounds bound{
		get{
			return Global.WorldBound.worldBound;
		}
	}
	
	private GameObject returnObject;
	public GameObject targetObject;
	
	public enum eSidePosition{
		Left,
		Right,
	}
	private eSidePosition sidePosition = eSidePosition.Left;
	public eSidePosition GetSidePosition(){
		return sidePosition;
	}
	public bool inverse = false;
	
	
	private UnityEngine.Transform playerTransform;
	
	/// <summary>
	/// Offset from the player, captured in Start; it stays zero when no Player-tagged object or no
	/// current sub exists, so the object then sits on playerTransform itself.
	/// </summary>
	private UnityEngine.Vector3 offset;
	/// <summary>
	/// Added to an enemy target's z, so the object aims at a point 230 units lower in z than the
	/// enemy rather than at the enemy itself.
	/// </summary>
	private float offsetTargetPosZ = -230;
	public UnityEngine.Vector3 oldPos;
	
	private readonly float speed = 720.0f;
	
	// Use this for initialization
	void Start () {
		
		followObject =transform.parent.gameObject;
		
		if ( followObject ) {
			followTransform = followObject.GetComponent<UnityEngine.Transform>();
		}
		
		if ( followTransform ) {
			position = transform.position - followTransform.position;
		}
		
		playerTransform = followTransform;
		
		
		UnityEngine.GameObject	player = GameObject.FindWithTag("Player"); 
		
		if ( null != player ) {
			
			if ( null != Global.PlayerInfo.CurrentSub )
			{
				if (player.GetComponent<PlayerBehavior>().targetRenderer) {
					playerTransform = player.GetComponent<PlayerBehavior>().targetRenderer.transform;			
				}
				
				if ( player.transform.position.x < transform.position.x ) {
					sidePosition = eSidePosition.Right;
				}
				
				offset = transform.position - player.transform.position;
				if (sidePosition == eSidePosition.Left ) {
					transform.gameObject.SetActiveRecursively( true);
				} else {
					transform.gameObject.SetActiveRecursively(true);
				}
			}
		}
		
		// Base orientation looks along +Z with +Y up; inverse flips it 180 degrees about z, and
		// the result is saved as initRot for target flight.
		transform.rotation = UnityEngine.Quaternion.LookRotation (new UnityEngine.Vector3(0, 0, 1), new UnityEngine.Vector3(0, 1, 0) );
		
		if ( inverse ) {
			transform.Rotate(UnityEngine.Vector3.forward * 180);
		}
		initRot = transform.rotation;
		transform.position = playerTransform.position + offset;
		oldPos = transform.position;
	}
	
	void FindPosition() {
		UnityEngine.GameObject player = GameObject.FindWithTag("Player"); 
		
		if (null != followObject && null != player) {
			if ( sidePosition == eSidePosition.Left ) 
				returnObject = player.transform.Find("childLeft").gameObject;
			else 
				returnObject = player.transform.Find ("childRight").gameObject;
		}
		
	}
	
	public UnityEngine.Quaternion GetInitRot() {
		return initRot;
	}
	// Update is called once per frame
	void Update () {
		if ( targetFollow ) {
			
			if ( pauseTime > 0 ) {
				pauseTime -= Time.deltaTime;
				
				oldPos = transform.position;
				UpdateFollow();
				return ;
			}
			
			// Retargets when the target is gone, inactive, out of bounds or is the home point; the
			// last case means a returning object re-seeks every frame and leaves as soon as an
			// enemy is in bounds.
			if ( null == targetObject || false == targetObject.active || targetObject == returnObject || (targetObject != returnObject &&  ( false == IsIn(targetObject) ) ) ) {
				targetObject = SeekTarget();
			}
			
			// SeekTarget falls back to returnObject, so null here means returnObject is still
			// null.
			if ( null == targetObject ) {
				UpdateFollow();
				return ;
			}
			
			UnityEngine.Vector3 diff = targetObject.transform.position - transform.position;
			
			if ( targetObject != returnObject ) {
				diff.z += offsetTargetPosZ;
			}
			
			if ( targetObject == returnObject && diff.magnitude < 30 ) {
				UpdateFollow();
				return ;
			}
			
			transform.rotation = GetInitRot();
			followTransform.rotation = UnityEngine.Quaternion.LookRotation (new UnityEngine.Vector3(0, 0, 1), new UnityEngine.Vector3(0, 1, 0) );
			transform.Rotate(new UnityEngine.Vector3(1, 0, 0) * 270);
			
			// Within 30 units the object snaps onto the target point; otherwise, with speed 720
			// and smoothDeltaTime 0.02, a step covers 14.4 units along the normalized diff.
			if ( diff.magnitude < 30  ) {
				transform.position = new UnityEngine.Vector3 ( targetObject.transform.position.x, targetObject.transform.position.y, targetObject.transform.position.z + offsetTargetPosZ );
			} else {
				diff.Normalize();
				
				transform.position = oldPos + diff * Time.smoothDeltaTime * speed;
			}
			
			oldPos = transform.position;
		} else {
			UpdateFollow();
		}
		
		// Reached only by paths that do not return early, resetting the local rotation after the
		// rotations set above.
		transform.localRotation = UnityEngine.Quaternion.identity;
	}
	
	public void Init() {
		if ( null == Global.PlayerInfo.CurrentSub ) {
			return ;
		}
		
		if ( Global.PlayerInfo.CurrentSub.Detail.SubType == SUB_TYPE.Trooper ) {
			targetFollow = true;
		}
		
		if ( targetFollow ) {
			
			Invoke ("FindPosition", 3.0f);
		}
	}
	
	
	/// <summary>
	/// Takes position and rotation from the parent, forces the parent to face +Z, turns this object
	/// 270 about x and 180 about z (180 more when inverse); the final assignment then places it at
	/// playerTransform plus offset and reseeds oldPos.
	/// </summary>
	private void UpdateFollow () {
		if ( null != followTransform ) {
			
			transform.position = followTransform.position + position;
			transform.rotation = followTransform.rotation;
			
			followTransform.rotation = UnityEngine.Quaternion.LookRotation (new UnityEngine.Vector3(0, 0, 1), new UnityEngine.Vector3(0, 1, 0) );
			transform.Rotate(new UnityEngine.Vector3(1, 0, 0) * 270);
			
			transform.Rotate(new UnityEngine.Vector3(0, 0, 1) * 180);
			
			if ( inverse ) {
				transform.Rotate(new UnityEngine.Vector3(0, 0, 1) * 180);
			}
		}
		if ( null != child ) {
			child.transform.position = UnityEngine.Vector3.zero;
			child.transform.localPosition = UnityEngine.Vector3.zero;
		}
		
		
		
		
		transform.position = playerTransform.position + offset;
		oldPos = transform.position;
	}
	
	public void AttachSub(UnityEngine.GameObject dstObj, UnityEngine.GameObject copy)
	{
		if ( null == dstObj ) {
			return ;
		}
		
		if ( copy == null ) {
			return ;
		}
		
		child = Instantiate (copy) as UnityEngine.GameObject;
		if ( null == child ) {
			return ;
		}
		
		child.transform.parent = transform;
		child.transform.localRotation = UnityEngine.Quaternion.identity;
		child.transform.rotation = UnityEngine.Quaternion.identity;
		
		child.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
		child.transform.position = new UnityEngine.Vector3(0, 0, 0);
		
	}
	
	/// <summary>
	/// Collects active Enemy-tagged objects, swapping each for its bone from
	/// GuidedBullet.GetEnemyBone when one exists, keeps those inside the bound and picks one at
	/// random.
	/// </summary>
	UnityEngine.GameObject SeekTarget () {
		UnityEngine.GameObject [] gos = GameObject.FindGameObjectsWithTag("Enemy");
		
		System.Collections.Generic.List<UnityEngine.GameObject> targets = new System.Collections.Generic.List<UnityEngine.GameObject>();
		
		foreach (UnityEngine.GameObject go in gos) {
			if ( false == go.active ) continue;
			UnityEngine.GameObject sub = go;
			UnityEngine.GameObject bone = GuidedBullet.GetEnemyBone ( go );
			
			if ( null != bone ) {
				sub = bone;
			}
			
			if ( false == IsIn ( sub ) ) {
				continue;
			}
			
			
			targets.Add ( sub );
		}
		
		if ( 0 == targets.Count ) {
			return returnObject;
		}
		
		// Integer Random.Range excludes the upper end, so with 3 targets i is 0, 1 or 2.
		int i = Random.Range ( 0, targets.Count );
		
		return targets [i];
	}
	
	/// <summary>
	/// Tests x and z only, with inclusive edges; y is ignored, so a target exactly on bound.max.x
	/// still counts as inside.
	/// </summary>
	private bool IsIn ( UnityEngine.GameObject target ) {
		
		if ( bound.max.z < target.transform.position.z ) {
			return false;
		}
		
		if ( bound.max.x < target.transform.position.x) {
			return false;
		}
		
		if ( bound.min.z > target.transform.position.z ) {
			return false;
		} 
		
		if ( bound.min.x > target.transform.position.x  ) {
			return false;
		}		
		
		return true;
	}
}
