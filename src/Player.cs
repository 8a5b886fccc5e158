using System;

/// <summary>
/// One tank of the account, with the stats of its tank data.
/// </summary>
[Serializable]
public class Player
{
	// Attribute
	private TankStats	m_Stats;

	// Function
	public Player(TankStats stats)
	{
		m_Stats = stats;
	}

	public int GetID()
	{
		return m_Stats.nID;
	}

	public int GetLevel()
	{
		return m_Stats.nLevel;
	}

	public int GetHP()
	{
		return m_Stats.nHP;
	}

	public int GetAttack()
	{
		return m_Stats.nAttack;
	}

	public float GetFireSpeed()
	{
		return m_Stats.fFireSpeed;
	}

	public float GetMoveSpeed()
	{
		return m_Stats.fMoveSpeed;
	}
}
