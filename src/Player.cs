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
}
