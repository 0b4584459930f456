/*
 * Bomb gauge (BP) of the player ship: hits, sweeps and items add points up to maxBombPoint, and a full
 * gauge is a bomb ready to fire.
 */
using UnityEngine;

public class PlayerBombInfo : MonoBehaviour
{
    public int maxBombPoint = 100;
    public float bombPoint;

    public bool IsFull
    {
        get { return bombPoint >= maxBombPoint; }
    }

    public void IncreaseBp(float rate)
    {
        bombPoint = Mathf.Min(maxBombPoint, bombPoint + rate);
    }

    public void Increase(int points)
    {
        IncreaseBp(points);
    }
}
