/*
 * Shows a gray flash on its mesh, fades it out, then deactivates the object.
 */
using UnityEngine;

public class ScreenEffect : MonoBehaviour
{
    public float fadeOutTime = 0.5f; //0.5초
    private float updateFadeOutTime;

    private MeshRenderer meshRenderer;
    private Color color;

    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
    }

    public void OnEffect()
    {
        updateFadeOutTime = fadeOutTime;
        meshRenderer.material.SetColor("_TintColor", Color.gray);

        color = Color.gray;
    }

    void Update()
    {
        if (null == meshRenderer || updateFadeOutTime < 0f)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }

        updateFadeOutTime -= Time.deltaTime;

        // Full white scaled by time is subtracted, so alpha drops from 1 to 0 over fadeOutTime
        // while the gray colour channels reach 0 halfway.
        color -= Color.white * Time.deltaTime / fadeOutTime;
        meshRenderer.material.SetColor("_TintColor", color);
    }
}
