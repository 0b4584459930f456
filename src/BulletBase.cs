/*
 * Base of the player's bullets: the flight direction dir (along +z until a bullet changes it) and the
 * Unity messages that a bullet overrides.
 */
using UnityEngine;

public class BulletBase : MonoBehaviour
{
    protected Vector3 dir = Vector3.forward;

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void OnTriggerEnter(Collider other)
    {
    }
}
