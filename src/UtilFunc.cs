/*
 * Gathers scene helpers in one lazily created instance: a recursive name search through a
 * GameObject's descendants, which the lobby and login lookups run from the NGUI camera, play-field
 * tests against Global.WorldBound.worldBound, and UTF-8 hex text. Nothing is cached between calls,
 * so each lookup walks the hierarchy again.
 */
using System;
using System.Text;
using UnityEngine;

public class UtilFunc
{
    private static UtilFunc instance;
    public static UtilFunc Instance
    {
        get
        {
            if (instance == null)
                instance = new UtilFunc();
            return instance;
        }
    }

    // the descendant of parent with that name, or null
    public GameObject GetChild(GameObject parent, string name)
    {
        if (parent == null)
            return null;

        Transform t = parent.transform;
        // Depth-first in child order: each child, then its whole subtree, is checked before the
        // next sibling, so the first match in that order wins even over a shallower one under a
        // later sibling.
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.name == name)
                return child.gameObject;

            GameObject found = GetChild(child.gameObject, name);
            if (found != null)
                return found;
        }
        return null;
    }

    public GameObject GetChild_AtLobby(string name)
    {
        return GetChild_AtUI(name);
    }

    public GameObject GetChild_AtLogin(string name)
    {
        return GetChild_AtUI(name);
    }

    // the scene's UI hangs under the NGUI camera
    private GameObject GetChild_AtUI(string name)
    {
        // Only the first UICamera found is searched; with none, the result is null.
        UICamera cam = UnityEngine.Object.FindObjectOfType<UICamera>();
        return cam == null ? null : GetChild(cam.gameObject, name);
    }

    // whether position lies on the play field, widened by margin on the x / z plane
    public bool ContainsCamera(Vector3 position, float margin)
    {
        Bounds b = Global.WorldBound.worldBound;
        return position.x >= b.min.x - margin && position.x <= b.max.x + margin
            && position.z >= b.min.z - margin && position.z <= b.max.z + margin;
    }

    public float CameraMinZ
    {
        get { return Global.WorldBound.worldBound.min.z; }
    }

    public string StringToHex(string str)
    {
        // Each UTF-8 byte becomes two uppercase hex digits with the dashes dropped, e.g. "Ab"
        // gives "4162".
        return BitConverter.ToString(Encoding.UTF8.GetBytes(str)).Replace("-", string.Empty);
    }
}
