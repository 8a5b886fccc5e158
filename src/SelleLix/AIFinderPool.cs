using UnityEngine;

namespace SelleLix
{
	/// <summary>
	/// Holds the battle's targets, its children, and finds the nearest one for the AI.
	/// </summary>
	public class AIFinderPool : MonoBehaviour
	{
		void Awake()
		{
			HWRAI.AIPool = this;
		}

		public GameObject GetNearestTarget(Vector3 position)
		{
			GameObject nearest = null;
			float fNearest = float.MaxValue;
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject target = transform.GetChild(i).gameObject;
				float fDistance = (target.transform.position - position).magnitude;
				if (target.activeSelf && fDistance < fNearest)
				{
					nearest = target;
					fNearest = fDistance;
				}
			}
			return nearest;
		}
	}
}
