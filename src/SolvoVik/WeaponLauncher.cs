using UnityEngine;

namespace SolvoVik
{
	/// <summary>
	/// One weapon: its ammo and its reload state.
	/// </summary>
	public class WeaponLauncher : MonoBehaviour
	{
		public int Ammo;
		public bool Reloading;
		/// <summary>
		/// 1 when a reload starts, down to 0 when it is done.
		/// </summary>
		public float ReloadingProcess;
	}
}
