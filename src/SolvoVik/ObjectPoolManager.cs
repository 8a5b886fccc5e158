/*
 * A behaviour with no members beyond those MonoBehaviour gives it.
 */
using UnityEngine;

namespace SolvoVik
{
	public class ObjectPoolManager : MonoBehaviour
	{
	}
}
