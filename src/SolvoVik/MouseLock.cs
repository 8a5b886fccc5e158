using UnityEngine;

namespace SolvoVik
{
	/// <summary>
	/// Setting MouseLocked locks and hides the cursor; clearing it frees and shows it.
	/// </summary>
	public static class MouseLock
	{
		public static bool MouseLocked
		{
			set
			{
				Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
				Cursor.visible = !value;
			}
		}
	}
}
