/*
 * Play-field bounds of the in-game scenes: the fixed 720 by 1080 screen area (as in InputController),
 * lying flat in x / z and centred on the target camera's position.
 */
using UnityEngine;

public class WorldBound
{
    public static WorldBound Instance
    {
        get { return Singleton<WorldBound>.Instance; }
    }

    private readonly Vector2 ScreenSize = new Vector2(720, 1080);

    public Camera TargetCamera { get; set; }

    public Bounds worldBound
    {
        get { return GetBound(); }
    }

    public Bounds GetBound()
    {
        Vector3 center = Vector3.zero;
        if (TargetCamera != null)
        {
            center = TargetCamera.transform.position;
            center.y = 0;
        }
        return new Bounds(center, new Vector3(ScreenSize.x, 0, ScreenSize.y));
    }
}
