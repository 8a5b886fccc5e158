using UnityEngine;
using SelleLix;

/// <summary>
/// While enabled, turns its tank toward the nearest target of the AI pool and drives it there,
/// stopping at m_fStopDistance.
/// </summary>
public class TankAI : MonoBehaviour
{
	// Attribute
	public float	m_fMoveSpeed = 5.0f;
	public float	m_fStopDistance = 5.0f;

	// Function
	void Update()
	{
		if (HWRAI.AIPool == null)
			return;

		GameObject objTarget = HWRAI.AIPool.GetNearestTarget(transform.position);
		if (objTarget == null)
			return;

		Vector3 vDir = objTarget.transform.position - transform.position;
		vDir.y = 0.0f;
		if (vDir.magnitude <= m_fStopDistance)
			return;

		transform.rotation = Quaternion.Euler(new Vector3(0.0f, Mathf.Atan2(vDir.x, vDir.z) * Mathf.Rad2Deg, 0.0f));
		transform.Translate(new Vector3(0.0f, 0.0f, Mathf.Min(m_fMoveSpeed * Time.deltaTime, vDir.magnitude - m_fStopDistance)));
	}
}
