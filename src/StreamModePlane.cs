/*
 * Heading helper of the stream mode: GetAngle gives the heading of an x / z direction in degrees,
 * 0 along +z and 90 along +x, in 0..360.
 */
using System;
using UnityEngine;

public class StreamModePlane
{
    public static float GetAngle(Vector2 dir)
    {
        float angle = (float)(Math.Atan2(dir.x, dir.y) * 180 / Math.PI);
        if (angle < 0)
        {
            angle += 360;
        }
        return angle;
    }
}
