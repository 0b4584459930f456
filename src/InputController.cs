/*
 * Moves the player ship from per-frame input, keeps it inside a fixed 720 by 1080 area that
 * follows the camera's z, and tracks a roll value that leans with sideways motion. Input runs only
 * after EnableInput(true). Outside the lobby scene, Start subscribes OnPlay and OnPause to the
 * game-info events; in the lobby updatable stays false. Taps feed a double-tap check and are also
 * forwarded to every boss. While the ship is stunned, roll still updates but the ship does not
 * move; while a slow zone slows it, it makes the player's SlowRate of each move.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
    public bool noLimitPlayerBomb = false;
    public float rollSpeed = 10f;
    public float rollDegreeMax = 40f;

    public float m_moveFactor = 1.5f;
    public float roll;
    private readonly Vector2 ScreenSize = new Vector2(720, 1080);
    public InputMethod inputMethod;

    private PlayerBehavior playerBehavior;
    private PlayerBomb playerBomb;
    private PlayerBombInfo playerBombInfo;
    private bool stun = false;

    private bool updatable = false;
    Quaternion defaultRotation;

    private float lastTap = 0;

    private Bounds screenBounds
    {
        get
        {
            return Global.WorldBound.worldBound;
        }
    }
    private Transform ShipTransform { get; set; }

    // Use this for initialization
    void Start()
    {
        // Any input method assigned in the inspector is replaced; CreateInput decides the
        // implementation actually used.
        if (inputMethod != null)
        {
            inputMethod = null;
        }
        inputMethod = InputMethod.CreateInput();

        var player_object = GameObject.FindWithTag("Player");
        if (player_object)
        {
            playerBehavior = player_object.GetComponent<PlayerBehavior>();
            playerBomb = player_object.GetComponent<PlayerBomb>();
            playerBombInfo = player_object.GetComponent<PlayerBombInfo>();
        }

        ShipTransform = GetComponent<Transform>();
        var rotation = ShipTransform.rotation;
        this.defaultRotation = new Quaternion(rotation.x, rotation.y, rotation.z, rotation.w);

        updatable = false;
        if (Application.loadedLevelName == "RenewalLobbyScene")
        {
        }
        else
        {
            Global.PlayerInfo.GameInfo.OnPlayerPlay += OnPlay;
            Global.PlayerInfo.GameInfo.OnPause += OnPause;
        }
    }

    void OnDestroy()
    {
        if (null != Global.PlayerInfo.GameInfo)
        {
            Global.PlayerInfo.GameInfo.OnPlayerPlay -= OnPlay;
            Global.PlayerInfo.GameInfo.OnPause -= OnPause;
        }
    }

    void OnPlay()
    {
        EnableInput(true);
    }
    
    void OnPause(bool pause)
    {
        EnableInput(!pause);
    }

    // Update is called once per frame
    void Update()
    {
        if (!updatable)
            return;

        Vector3 oldSite = ShipTransform.position;
        float newRoll_tick = Time.smoothDeltaTime * rollSpeed;
        bool moved = false;

        // 플레이어 Input 방식과 UICamera 방식 Input 방식은 기본적으로 Update에서 처리
        // 화면 갱신할때마다 Input을 갱신시킴
        var inputResult = inputMethod.UpdateInput();
        {
            if (inputResult.inputType == InputMethod.InputResult.InputType.Quit)
            {
                Debug.Log("ESC");
            }

            // 일종에 Event처럼 동작합니다. 기존 InputController 보다 정확하게 테이핑을 판정합니다.
            // 만약 Hold하고 있다면 무시합니다.
            if (!inputMethod.IsPress && inputResult.inputType == InputMethod.InputResult.InputType.Tap)
            {
                processTap();
            }
        }

        BoxCollider playerBoxCollider = gameObject.GetComponent<BoxCollider>();
        // Margins come from the collider width. A size.x of 20 gives playerRadius 40, so x stays
        // within -320..320 and, with the camera at z 0, z stays within -460..460. The z range
        // moves with the camera, and vertical input drives world z.
        float playerRadius = playerBoxCollider.size.x * 2;
        float wBound = Camera.mainCamera.transform.position.z;
        Vector3 newSite = oldSite;
        Vector2 move = playerBehavior && playerBehavior.IsSlow ? inputResult.deltaPos * playerBehavior.SlowRate : inputResult.deltaPos;
        newSite.x = Mathf.Clamp(oldSite.x + move.x, -ScreenSize.x / 2 + playerRadius, ScreenSize.x / 2 - playerRadius);
        newSite.z = Mathf.Clamp(oldSite.z + move.y, -(ScreenSize.y / 2) + playerRadius * 2 + wBound, ScreenSize.y / 2 - playerRadius * 2 + wBound);

        // Roll leans against the direction of movement: moving toward +x lowers it. At rollSpeed
        // 10 and a 0.016 s frame each step is 0.16, so a full lean of 1 takes about 7 frames. An
        // idle ship returns toward zero at 30% of that rate.
        if (oldSite.x < newSite.x)
        {
            roll -= newRoll_tick;
            moved = true;
        }
        else if (newSite.x < oldSite.x)
        {
            roll += newRoll_tick;
            moved = true;
        }
        if (!moved)
        {
            DecreaseRoll(newRoll_tick * 0.3f);
        }

        roll = Mathf.Clamp(roll, -1, 1);
        float roll_degree = roll * rollDegreeMax;
        // Negative rolls are written as positive angles: roll -0.5 with a 40 degree maximum gives
        // -20, stored as 340.
        if (roll < 0)
        {
            roll_degree = 360f + roll_degree;
        }

        // 본체
        if (stun == true)
            return;

        tilt(ShipTransform.position, newSite);
        ShipTransform.position = newSite;

    }

    // logic

    void tilt(Vector3 oldSite, Vector3 newSite)
    {
    }
    void processTap()
    {
        var time = Time.realtimeSinceStartup;
        // Two taps less than 0.2 s apart count as a double tap, timed in real time so the time
        // scale has no effect. Resetting lastTap to 0 makes a third quick tap start a new pair
        // instead of chaining.
        if (time - lastTap < 0.2f)
        {
            OnBomb();
            lastTap = 0;
        }
        else
        {
            lastTap = time;
        }

        BossAttackBehavior[] bosses = (BossAttackBehavior[])FindObjectsOfType(typeof(BossAttackBehavior));
        foreach (BossAttackBehavior boss in bosses)
        {
            // Every tap, single or double, is sent to each boss and its children along with the
            // last pointer position.
            boss.BroadcastMessage("TappingScreen", inputMethod.OldMousePos, SendMessageOptions.DontRequireReceiver);
        }
    }

    void DecreaseRoll(float roll_tick)
    {
        // Moves roll toward zero without crossing it, and leaves a zero roll untouched.
        if (-float.Epsilon <= roll && roll <= float.Epsilon)
            return;

        if (0 < roll)
        {
            roll -= roll_tick;
            if (roll < 0)
                roll = 0;
        }
        else
        {
            roll += roll_tick;
            if (0 < roll)
                roll = 0f;
        }
    }

    void OnBomb()
    {
        if (null != playerBomb && null != playerBombInfo)
        {
            // The bomb fires when the gauge is full or when noLimitPlayerBomb is set, and only if
            // both bomb components were found.
            if (playerBombInfo.IsFull || noLimitPlayerBomb)
            {
                playerBomb.OnPlayerBomb();
                if (playerBehavior)
                {
                    playerBehavior.gameObject.SendMessage("OnImotal");
                }
            }
        }
    }

    public void OnStun(bool On)
    {
        stun = On;
    }

    private void EnableInput(bool enable)
    {
        updatable = enable;
        // The input method is notified both when input is enabled and when it is disabled.
        inputMethod.OnPlayerPlay();
    }
}
