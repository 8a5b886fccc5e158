using UnityEngine;
using SolvoVik;

/// <summary>
/// The player tank: its hit points and its weapon.
/// </summary>
public class Tank : MonoBehaviour
{
	public int				HP = 500;
	public WeaponController	weapon;
}
