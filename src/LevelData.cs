/*
 * Base of the stage scripts: DoScript runs as a coroutine from Start; Wait pauses it for some seconds
 * and StageEnd marks the stage as finished.
 */
using System.Collections;
using UnityEngine;

public abstract class LevelData : MonoBehaviour
{
    public bool IsStageEnd { get; private set; }

    void Start()
    {
        StartCoroutine(DoScript());
    }

    public abstract IEnumerator DoScript();

    protected object Wait(float seconds)
    {
        return new WaitForSeconds(seconds);
    }

    protected object StageEnd()
    {
        IsStageEnd = true;
        return null;
    }
}
