using UnityEngine;

/// <summary>
/// Controls the player tank.
/// </summary>
public class TankController : MonoBehaviour
{
	public Tank	TargetTank;

	/// <summary>
	/// The current weapon's index: 0 the cannon, 1 the gun.
	/// </summary>
	public int GetWeapon()
	{
		return TargetTank.weapon.CurrentWeapon;
	}
}
