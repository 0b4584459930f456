/*
 * Plays an enemy's entry animation at the enemy's own speed rate and despawns the object through
 * the prefab manager once the scaled clip length has run out; Update counts leftAnimTime down each
 * frame.
 */
using UnityEngine;

public class EnemyShipAppearance : MonoBehaviour
{
    public Transform shipPrefab;

    public AnimationClip animationClip;

    public GameObject child;
    public float leftAnimTime = 0;

    public bool isPlaying;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (child)
        {
            isPlaying = child.GetComponent<Animation>().isPlaying;
        }

        if (leftAnimTime <= 0)
        {

            Global.PrefabMgr.EnemyDespawn(gameObject);
        }
        else
        {
            leftAnimTime -= Time.deltaTime;
        }
    }

    void OnSpawned()
    {
        var anim = transform.GetChild(0).GetComponent<Animation>();
        if (anim)
        {
            EnemyInfo enemyInfo = GetComponent<EnemyInfo>();
            anim[animationClip.name].speed = enemyInfo.SpeedRate;
            // Clip length divided by the speed rate gives the real duration: a 3 s clip at
            // SpeedRate 1.5 plays at 1.5x speed and lasts 2 s.
            leftAnimTime = anim[animationClip.name].length / GetComponent<EnemyInfo>().SpeedRate;
            anim.Stop(animationClip.name);
            anim.Rewind(animationClip.name);
            anim.Play(animationClip.name, PlayMode.StopSameLayer);
        }
    }
}
