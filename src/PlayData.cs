/// <summary>
/// The battle's record: the wave, shots and hits, score, kills, rewards, and the enemies spawned and
/// destroyed.
/// </summary>
public class PlayData
{
	// Attribute
	public int	m_nWave = 1;
	public bool	m_bWaveStart;
	public int	m_nHit;
	public int	m_nShoot;
	public int	m_nScore;
	public int	m_nKills;
	public int	m_nGolds;
	public int	m_nGems;
	public int	m_nTime;
	public int	m_nTotalEnemySpawnCount;
	public int	m_nEnemyDestructCount;

	// Function
	public int GetTotalEnemySpawnCount()
	{
		return m_nTotalEnemySpawnCount;
	}

	public int GetEnemyDestructCount()
	{
		return m_nEnemyDestructCount;
	}
}
