/*
 * Swipe directions, each in its own bit, so values can be OR-ed together.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum SwipeDirection
{
    None = 0,
    Left = 1 << 0,
    Right = 1 << 1,
    Up = 1 << 2,
    Down = 1 << 3,
}
