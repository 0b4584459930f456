/*
 * Mouse version of InputMethod. Movement counts while the Fire1 axis is above 0.1, and an input
 * counts as first while pressed is false. The pointer is scaled from screen pixels into ScreenSize
 * units, so a window twice as wide as ScreenSize.x halves x.
 */
using UnityEngine;

public class InputMethodMouse : InputMethod
{
    protected override bool IsMove
    {
        get
        {
            return 0.1f < Input.GetAxis("Fire1");
        }
    }

    protected override bool IsFirstInput
    {
        get
        {
            return (pressed == false);
        }
    }

    protected override Vector2 InputPos
    {
        get
        {
            Vector2 convertAspectRatio = new Vector2(ScreenSize.x / Camera.mainCamera.pixelWidth,
                        ScreenSize.y / Camera.mainCamera.pixelHeight);

            float tx = Input.mousePosition.x * convertAspectRatio.x;
            float ty = Input.mousePosition.y * convertAspectRatio.y;

            return new Vector2(tx, ty);
        }
    }
}
