using UnityEngine;

namespace SolvoVik
{
	/// <summary>
	/// The tank's weapons; CurrentWeapon indexes WeaponLists.
	/// </summary>
	public class WeaponController : MonoBehaviour
	{
		public WeaponLauncher[] WeaponLists;
		public int CurrentWeapon;

		public WeaponLauncher GetCurrentWeapon()
		{
			return WeaponLists[CurrentWeapon];
		}
	}
}
