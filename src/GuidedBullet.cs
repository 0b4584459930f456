/*
 * Homing missile that steers toward the nearest enemy in front of it. Update advances a timer that
 * triggers SeekTarget, turns the heading currentAngle toward the target at a fixed rate, and moves
 * along the resulting dir at a speed that keeps growing. Steering and movement share currentAngle
 * and dir, and the rotation is rebuilt from currentAngle every frame. The missile is destroyed
 * after lifeTime seconds, or despawned through the prefab manager when it touches anything not
 * tagged as a friend.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuidedBullet : BulletBase
{

    public float m_speed = 10.0f;
    public float newTargetFindTime = 0.1f;
    public float lifeTime = 2f;
    public float guidStartTime = 0.5f; // 발사하고 어느 시간이 지나야 타겟을 잡는가
    public float accelSpeed = 10f;
    public float changeAngle = 90f;

    public List<string> friendTags; // 이것과 같은 놈이면 패스
    public List<string> enemyTags; // 이것과 같은 놈이면 Destroy

    private Transform child_transform;
    private GameObject targetObject;
    private float updateTime = 0;
    private float currentLifeTime = 0;

    private bool guid = false;

    private float currentAngle = 0;
    // Use this for initialization
    protected override void Start()
    {
        // The child plane is aimed along dir as it is on entry; dir is set to +z only afterwards
        // and stays the flight direction until a target is found.
        child_transform = transform.FindChild("SimplePlane");
        if (child_transform != null)
            child_transform.localRotation = Quaternion.LookRotation(dir);
        if (guidStartTime <= 0)
        {
            SeekTarget();
        }
        dir = new Vector3(0, 0, 1);
    }

    /// <summary>
    /// Shifts by a single 360 step only: -30 becomes 330 and 370 becomes 10.
    /// </summary>
    private float GetRealAngle(float angle)
    {
        float realAngle = angle;
        if (realAngle > 360)
        {
            realAngle -= 360;
        }
        else if (realAngle < 0)
        {
            realAngle += 360;
        }

        return realAngle;
    }
    // Update is called once per frame
    protected override void Update()
    {
        updateTime += Time.smoothDeltaTime;
        // The one-time branch runs when guid is still false and the timer passes guidStartTime. On
        // every other frame the else branch, once guided, seeks again whenever the timer passes
        // newTargetFindTime and resets the timer, and adds accelSpeed per second to m_speed.
        if (guid == false && updateTime > guidStartTime)
        {
            updateTime = 0;
            guid = true;
            SeekTarget();
        }
        else
        {
            if (guid && updateTime > newTargetFindTime)
            {
                SeekTarget();
                updateTime = 0;
            }

            m_speed += accelSpeed * Time.smoothDeltaTime;
        }

        if (null != targetObject)
        {
            float lookAngle;

            dir = targetObject.transform.position - transform.position;
            lookAngle = StreamModePlane.GetAngle(new Vector2(dir.x, dir.z));

            float subAngle = GetRealAngle(currentAngle - lookAngle);
            // Turns the wrapped difference into a signed value so the missile turns the short way.
            // Current 40 and look 10 give +30, so currentAngle drops by changeAngle * deltaTime,
            // about 1.5 degrees at 90 per second and 60 fps. Current 10 and look 40 give 330, then
            // -30, so it rises.
            if (subAngle > 180)
            {
                subAngle = -(360 - subAngle);
            }

            if (subAngle > 0)
            {
                currentAngle += -changeAngle * Time.deltaTime;
            }
            else
            {
                currentAngle += changeAngle * Time.deltaTime;
            }

            // Converts degrees to radians. With sin on x and cos on z, 0 degrees points along +z
            // and 90 along +x, which matches the rotation about y applied below.
            var realAngle = Mathf.Deg2Rad * currentAngle;
            dir.x = Mathf.Sin(realAngle);
            dir.y = 0;
            dir.z = Mathf.Cos(realAngle);

            dir.Normalize();
        }

        transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(0, 1, 0) * currentAngle);
        Vector3 pos = transform.position;
        pos += dir * m_speed * Time.deltaTime;
        transform.position = pos;

        currentLifeTime += Time.deltaTime;
        if (currentLifeTime >= lifeTime)
        {
            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Depth-first search that returns the first object tagged EnemyBone in the hierarchy; an
    /// inactive object ends the search down its branch.
    /// </summary>
    public static GameObject GetEnemyBone(GameObject parentObject)
    {
        if (parentObject.active == false)
            return null;

        if (parentObject.tag == "EnemyBone")
            return parentObject;

        for (int i = 0; i < parentObject.transform.childCount; i++)
        {
            GameObject child = parentObject.transform.GetChild(i).gameObject;
            GameObject subChildObject = GetEnemyBone(child);

            if (null != subChildObject)
                return subChildObject;
        }

        return null;
    }

    private void SeekTarget()
    {
        GameObject[] enemyObjects = GameObject.FindGameObjectsWithTag("Enemy");
        List<GameObject> seekList = new List<GameObject>();
        foreach(GameObject enemyObject in enemyObjects)
        {
            if (enemyObject.active == false)
                continue;
		
			// enemy 아래 EnemyBone이 있다면, Bone으로 타켓을을 잡는다. (중심점 때문에 그대로 잡으면 총알이 돌아옴)
            GameObject boneObject = GetEnemyBone(enemyObject);
            if (null != boneObject)
            {
                seekList.Add(boneObject);
            }
            else
            {
                seekList.Add(enemyObject);
            }
        }

        // Cleared first, so when no enemy passes the filters the missile keeps its last dir and
        // flies straight.
        targetObject = null;
        if (seekList.Count > 0)
        {
            float seekDist = 1000;
            // 목표 찾기
            for (int i=0; i<seekList.Count; i++)
            {
                var obj = seekList[i];

                // With the missile at z 100, an enemy at z 85 is skipped (95 < 100), while one at
                // z 95 is kept (105 >= 100).
                if (obj.transform.position.z + 10 < transform.position.z) // 미사일 뒤에 있는 놈들은 패스
                {
                    continue;
                }

                float distX = obj.transform.position.x - transform.position.x;
                if (distX > 1024 || distX < -300) // 스트림 범위 밖에 있으면 패스
                {
                    continue;
                }

                float dist = (obj.transform.position - transform.position).magnitude;

                // 더 가까우면 타겟 교체
                if (seekDist > dist)
                {
                    targetObject = obj;
                    seekDist = dist;
                }
            }
        }
    }

    /// <summary>
    /// True only for an active target whose tag equals every entry in enemyTags, so one entry is a
    /// plain tag match and an empty list accepts any active target.
    /// </summary>
    private bool IsEnemy(GameObject target)
    {
        if (target.active == false)
            return false;

        foreach (string enemyTag in enemyTags)
        {
            if (target.CompareTag(enemyTag) == false)
            {
                return false;
            }
        }

        Debug.Log(target.name + target.tag);
        
        return true;
    }

    protected override void OnTriggerEnter(Collider other)
    {
        foreach (string friendTag in friendTags)
        {
            if (other.gameObject.CompareTag(friendTag))
            {
                return;
            }
        }

        // Any contact that is not a friend tag removes the missile, whether or not the other
        // object is an enemy.
        Global.PrefabMgr.EnemyDespawn(gameObject);
    }
}
