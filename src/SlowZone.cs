/*
 * Runs a timed slow field over three lanes: left, mid and right. SetActive slows the player, shows
 * one random lane with its particle effect, and schedules DeActive after the given time. While
 * active, Update rerolls the lane every changeTime seconds. DeActive hides all lanes and lifts the
 * slow.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlowZone : MonoBehaviour {
    private List<GameObject> listChild;
    private List<ParticleSystem> listEffect;
    private float updateTime;
    public float changeTime = 5.0f;
    private int randIndex;
    private bool _active = false;
    private PlayerBehavior playerBehavior;
    public float SlowRate { get; set; }

	// Use this for initialization
	void Start ()
    {
        listChild = new List<GameObject>();
        listChild.Add(transform.FindChild("left").gameObject);
        listChild.Add(transform.FindChild("mid").gameObject);
        listChild.Add(transform.FindChild("right").gameObject);

        listEffect = new List<ParticleSystem>();
        // Only lanes that have a child contribute an effect, and the effect is taken from that
        // first child.
        for (int i = 0; i < listChild.Count; i++)
        {
            if (listChild[i].transform.GetChildCount() > 0)
            {
                listEffect.Add(listChild[i].transform.GetChild(0).gameObject.GetComponent<ParticleSystem>());
            }
        }

        // Without a tagged player, the lanes still show but no slow is applied.
        GameObject player = GameObject.FindWithTag("Player");
        if (player)
        {
            playerBehavior = player.GetComponent<PlayerBehavior>();
        }

        SetChildActive(false);
        SlowRate = 0.5f;    // a slowed ship makes half of each move

	}

    int GetRandom()
    {
        // The integer overload excludes the upper bound, so this returns 0, 1 or 2.
        return Random.Range(0, 3);
    }

    void SlowStart()
    {
        if (playerBehavior)
        {
            playerBehavior.SetSlow(true, SlowRate);
        }

        SetChildActive(false);

        // Resetting the timer here makes each reroll wait a full changeTime again.
        updateTime = 0f;
        randIndex = GetRandom();
        SetChildActive(randIndex, true);
    }

    void SlowEnd()
    {
        SetChildActive(false);

        if (playerBehavior)
        {
            playerBehavior.SetSlow(false);
        }
    }

    void SetChildActive(int index, bool bActive)
    {
        if (index >= listChild.Count)
            return;

        GameObject obj = listChild[index];
        if (null == obj)
            return;
        
        obj.SetActiveRecursively(bActive);
        if (bActive)
        {
            ParticleSystem effect = listEffect[index];
            effect.Play();
        }
    }

    void SetChildActive(bool bActive)
    {
        for (int i = 0; i < listChild.Count; i++)
        {
            GameObject obj = listChild[i];
            if (null == obj)
                continue;

            obj.SetActiveRecursively(bActive);
        }
    }

    public void SetActive(float fEndTime)
    {
        _active = true;
        SlowStart();
        // DeActive runs fEndTime seconds later and ends the slow no matter how many rerolls
        // happened in between.
        Invoke("DeActive", fEndTime);
    }

    public void DeActive()
    {
        _active = false;
        SlowEnd();
    }

	// Update is called once per frame
	void Update ()
    {
        if (_active)
        {
            updateTime += Time.deltaTime;
            // With changeTime at 5, the lane changes just after five seconds. Each reroll also
            // calls SetSlow again with the current SlowRate.
            if (updateTime > changeTime)
            {
                SlowStart();
            }
        }
    }
}
