/*
 * Draws editor gizmos for the world bounds taken from Global.WorldBound: a faint outline just
 * below the ground plane and a grid that splits the area into eighths on each axis.
 */
using UnityEngine;

public class ScreenSim : MonoBehaviour
{
    public Camera targetCamera;
    public Vector2 aspect;
    public WorldBound world;

    void Start()
    {
    }

    void Update()
    {

    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(Color.black.r, Color.black.g, Color.black.b, 0.2f);

        Bounds bounds = Global.WorldBound.GetBound();

        // The outline sits at y -0.1, below the grid lines drawn at y 0.
        Gizmos.DrawLine(new Vector3(bounds.min.x, -0.1f, bounds.min.z), new Vector3(bounds.min.x, -0.1f, bounds.max.z));
        Gizmos.DrawLine(new Vector3(bounds.max.x, -0.1f, bounds.min.z), new Vector3(bounds.max.x, -0.1f, bounds.max.z));

        Gizmos.DrawLine(new Vector3(bounds.min.x, -0.1f, bounds.min.z), new Vector3(bounds.max.x, -0.1f, bounds.min.z));
        Gizmos.DrawLine(new Vector3(bounds.min.x, -0.1f, bounds.max.z), new Vector3(bounds.max.x, -0.1f, bounds.max.z));

        for (int i = 1; i < 8; i++)
        {
            Gizmos.color = new Color(Color.black.r, Color.black.g, Color.black.b, 0.2f + 0.2f * ((i + 1)% 2));
            if(i == 4)
                Gizmos.color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.2f + 0.2f * ((i + 1) % 2));

            Gizmos.DrawLine(new Vector3(bounds.min.x + i * bounds.size.x / 8, 0, bounds.min.z), new Vector3(bounds.min.x + i * bounds.size.x / 8, 0, bounds.max.z));
        }

        // The same split along z, with the middle line green.
        for (int i = 1; i < 8; i++)
        {
            Gizmos.color = new Color(Color.black.r, Color.black.g, Color.black.b, 0.2f + 0.2f * ((i + 1) % 2));
            if (i == 4)
                Gizmos.color = new Color(Color.green.r, Color.green.g, Color.green.b, 0.2f + 0.2f * ((i + 1) % 2));

            Gizmos.DrawLine(new Vector3(bounds.min.x, 0, bounds.min.z + i * bounds.size.z / 8), new Vector3(bounds.max.x, 0, bounds.min.z + i * bounds.size.z / 8));
        }

    }
}
