/*
 * Touch input phases stored as a byte, ordered Down, Press, Up, then Click.
 */
namespace TouchControlsKit
{
	public enum EActionEvent : byte
	{
		Down = 0,
		Press = 1,
		Up = 2,
		Click = 3,
	}
}
