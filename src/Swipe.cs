/*
 * Turns a mouse press-and-release into a swipe direction each frame, exposed through a static
 * instance that stays null until this component's Start runs. The press position is kept until
 * release, and the drag must exceed 50 pixels sideways or 100 vertically to count.
 */
using UnityEngine;

public class Swipe : MonoBehaviour
{
    private static Swipe instance;
    private Vector3 touchPosition;
    private float swipeResistanceX = 50.0f;
    private float swipeResistanceY = 100.0f;

    public static Swipe Instance
    {
        get
        {
            return instance;
        }
    }

    public SwipeDirection Direction { get; set; }

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        // Reset every frame, so a swipe reads as set only during the frame the button is released.
        Direction = SwipeDirection.None;

        if (Input.GetMouseButtonDown(0))
        {
            touchPosition = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Start minus end, so a negative x means the pointer moved right; both axes can be set
            // in one swipe.
            Vector2 deltaSwipe = touchPosition - Input.mousePosition;
            if (Mathf.Abs(deltaSwipe.x) > swipeResistanceX)
            {
                Direction |= (deltaSwipe.x < 0) ? SwipeDirection.Right : SwipeDirection.Left;
            }

            if (Mathf.Abs(deltaSwipe.y) > swipeResistanceY)
            {
                Direction |= (deltaSwipe.y < 0) ? SwipeDirection.Up : SwipeDirection.Down;
            }
        }
    }

    public bool IsSwiping(SwipeDirection dir)
    {
        return (Direction & dir) == dir;
    }
}
