/*
 * Enums for touch phases, input axes, arrow directions and update timing; each "no value" member
 * is set to -1, below the members that count up from zero.
 */
namespace TouchControlsKit
{
    using UnityEngine;

    public enum ETouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        NoTouch = -1,
    }

    public enum EAxisType : byte
    {
        Horizontal,
        Vertical,
    }

    public enum EArrowType
    {
        none = -1,
        UP,
        DOWN,
        LEFT,
        RIGHT,
    }

    public enum EUpdateMode
    {
        Normal,
        Late,
        Fixed,
        OFF = -1,
    }
}
