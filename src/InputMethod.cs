/*
 * Input backend of InputController. UpdateInput reads one frame: while the pointer is held (IsMove) its
 * movement since the last frame is the result's deltaPos, in ScreenSize units; releasing it after a
 * press that moved less than tapRange is a Tap, and the escape key is Quit. CreateInput picks the
 * backend (the mouse one).
 */
using UnityEngine;

public class InputMethod
{
    public class InputResult
    {
        public enum InputType
        {
            None,
            Move,
            Tap,
            Quit,
        }

        public InputType inputType = InputType.None;
        public Vector2 deltaPos = Vector2.zero;
    }

    protected readonly Vector2 ScreenSize = new Vector2(720, 1080);
    protected bool pressed = false;
    public float tapRange = 10f;
    private float dragLength = 0;

    public Vector2 OldMousePos { get; private set; }

    public bool IsPress
    {
        get { return pressed; }
    }

    protected virtual bool IsMove
    {
        get { return false; }
    }

    protected virtual bool IsFirstInput
    {
        get { return pressed == false; }
    }

    protected virtual Vector2 InputPos
    {
        get { return Vector2.zero; }
    }

    public static InputMethod CreateInput()
    {
        return new InputMethodMouse();
    }

    public InputResult UpdateInput()
    {
        InputResult result = new InputResult();
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            result.inputType = InputResult.InputType.Quit;
        }
        else if (IsMove)
        {
            Vector2 pos = InputPos;
            if (IsFirstInput)
            {
                pressed = true;
                dragLength = 0;
            }
            else
            {
                result.deltaPos = pos - OldMousePos;
                result.inputType = InputResult.InputType.Move;
                dragLength += result.deltaPos.magnitude;
            }
            OldMousePos = pos;
        }
        else if (pressed)
        {
            pressed = false;
            if (dragLength < tapRange)
            {
                result.inputType = InputResult.InputType.Tap;
            }
        }
        return result;
    }

    public void OnPlayerPlay()
    {
        pressed = false;
    }
}
