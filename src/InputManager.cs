/*
 * Turns touch input and right mouse button input into events and shared state: the start and end
 * screen positions of the current press, the classified slide direction and the latest world
 * raycast hit. Update raycasts from the main camera only when GameManager allows it, then fires
 * the events for the current press phase. Subscribers read Hit, RayTouch, StartPosition,
 * EndPosition and Slide from the singleton inside their handlers. Pause and resume are reported
 * through onHome and onComeBack.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputManager : MonoBehaviour
{
    private RaycastHit hit = new RaycastHit();
    public Vector2 StartPosition { get; private set; } = Vector2.zero;

    public Vector2 EndPosition { get; private set; } = Vector2.zero;

    public delegate void OnTouch();

    /// <summary>
    /// Each event starts with an empty handler, so it can be invoked without a null check even when
    /// nothing has subscribed.
    /// </summary>
    public event OnTouch onTouchScreen = () => { };
    public event OnTouch onTouchStart = () => { };
    public event OnTouch onTouchMoved = () => { };
    public event OnTouch onTouchStay = () => { };
    public event OnTouch onTouchEnd = () => { };

    public delegate void OnMobileEvent();

    public event OnMobileEvent onReturn = () => { };
    public event OnMobileEvent onHome = () => { };
    public event OnMobileEvent onComeBack = () => { };

    public static InputManager Instance { get; private set; }
    public bool RayTouch { get; private set; }
    public SlideDirection Slide { get; private set; }
    public RaycastHit Hit
    {
        get { return hit; }
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Cleared every frame, so RayTouch is true only when this frame's raycast hit something;
        // when raycasting is disallowed, Hit keeps its previous value.
        RayTouch = false;

        if (GameManager.Instance.IsWorldRaycast())
        {
            RayTouch = Physics.Raycast(GameManager.Instance.MainCamera.ScreenPointToRay(Input.mousePosition), out hit);
        }

        // Button 1 is the right mouse button; while it is held, the screen, moved and stay events
        // all fire every frame.
        if (Input.GetMouseButtonDown(1))
        {
            StartPosition = Input.mousePosition;
            onTouchStart();
        }
        else if (Input.GetMouseButton(1))
        {
            EndPosition = Input.mousePosition;
            Slide = GetSlideDirection(StartPosition, EndPosition);
            onTouchScreen();
            onTouchMoved();
            onTouchStay();
        }
        else if (Input.GetMouseButtonUp(1))
        {
            // EndPosition is not updated on release, so the direction comes from the last position
            // recorded while the button was held.
            Slide = GetSlideDirection(StartPosition, EndPosition);
            onTouchEnd();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onReturn();
        }

        if (Input.touchCount > 0)
        {
            var touch = Input.GetTouch(0);

            // A first touch over a UI element turns world raycasts off until something turns them
            // back on through GameManager.
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                GameManager.Instance.DisableRaycast();
            RayTouch = false;

            if (GameManager.Instance.IsWorldRaycast())
            {
                RayTouch = Physics.Raycast(GameManager.Instance.MainCamera.ScreenPointToRay(touch.position), out hit);
            }

            onTouchScreen();

            // Only the first touch is tracked; any phase not listed here, such as Canceled, is
            // logged as an error.
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    StartPosition = touch.position;
                    onTouchStart();
                    break;
                case TouchPhase.Moved:
                    EndPosition = touch.position;
                    Slide = GetSlideDirection(StartPosition, EndPosition);
                    onTouchMoved();
                    break;
                case TouchPhase.Stationary:
                    EndPosition = touch.position;
                    onTouchStay();
                    break;
                case TouchPhase.Ended:
                    EndPosition = touch.position;
                    onTouchEnd();
                    break;
                default:
                    Debug.LogError("InputManager.cs - Unknown TouchPhase : " + touch.phase);
                    break;
            }
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
            onHome();
        else
            onComeBack();
    }

    private SlideDirection GetSlideDirection(Vector2 start, Vector2 end)
    {
        // After normalizing, a component within ±0.5 of zero decides Vertical or Horizontal, and
        // otherwise the signs pick a diagonal. For example, a drag of (100, 100) normalizes to
        // about (0.71, 0.71) and gives BotLeftToTopRight, while (100, -100) gives
        // TopLeftToBotRight.
        Vector2 current = end - start;
        current.Normalize();

        float correction = 0.5f;

        if (current.x > -correction && current.x < correction)
            return SlideDirection.Vertical;
        else if (current.y > -correction && current.y < correction)
            return SlideDirection.Horizontal;
        else
        {
            if (current.x < -correction)
            {
                if (current.y < -correction)
                    return SlideDirection.BotLeftToTopRight;
                else if (current.y > correction)
                    return SlideDirection.TopLeftToBotRight;
            }
            else if (current.x > correction)
            {
                if (current.y < -correction)
                    return SlideDirection.TopLeftToBotRight;
                else if (current.y > correction)
                    return SlideDirection.BotLeftToTopRight;
            }
        }
        // Reached only on the exact boundaries, such as a normalized component of exactly ±0.5.
        return SlideDirection.Count;
    }
}
