/*
 * Pairs a damage amount with its source object, and holds one shared ObjectPoolManager statically.
 */
using UnityEngine;

namespace SolvoVik
{
	public struct DamagePack
	{
		public int Damage;
		public GameObject Owner;
	}

	public static class WeaponSystem
	{
		public static ObjectPoolManager Pool;
	}
}
