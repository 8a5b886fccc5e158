/*
 * Keeps one account's money, bests, settings and per-tank players in fields. The constructor makes
 * one Player per TankData row in table order, so GetPlayer(i) pairs with GetTankStats(i). Gold and
 * free cash change only by adding, so a negative amount subtracts; cash and stamina are only read
 * here. m_bOpenTank has PlayerTank.MAX_TANK entries whatever the tank count, and only entry 0
 * starts open.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's account: money, bests, settings, one player per tank of the tank data and the
/// consume items. The first tank is open from the start.
/// </summary>
[Serializable]
public class Account
{
	// Attribute
	private int				m_nGold;
	private int				m_nCash;
	private int				m_nFreeCash;
	private int				m_nStamina;
	private int				m_nHighScore;
	private string			m_strLocation;
	private Player[]		m_Players;
	private ItemInventory	m_ItemInventory = new ItemInventory();

	public SystemLanguage	m_eLanguageOption = Application.systemLanguage;
	public bool[]			m_bOpenTank = new bool[PlayerTank.MAX_TANK];
	public int				m_nSelectTankSlot;
	public string			m_strdeviceUniqueIdentifier;
	public int				m_nCount;
	public int				m_nSensitivity;
	public bool				m_bADItemDrop2X;
	public int				m_nScore;
	public int				m_nWave;
	public int				m_nKills;
	public int				m_nTime;
	public int				m_nGraphics;

	// Function
	public Account(TankData tankData)
	{
		// A table with no tanks gives an empty array, and then every GetPlayer call throws.
		m_Players = new Player[tankData.GetTankCount()];
		for (int i = 0; i < m_Players.Length; i++)
			m_Players[i] = new Player(tankData.GetTankStats(i));
		m_bOpenTank[0] = true;
	}

	public int GetGold()
	{
		return m_nGold;
	}

	public int GetCash()
	{
		return m_nCash;
	}

	public int GetFreeCash()
	{
		return m_nFreeCash;
	}

	public int GetStamina()
	{
		return m_nStamina;
	}

	public void AddGold(int nGold)
	{
		m_nGold += nGold;
	}

	public void AddFreeCash(int nFreeCash)
	{
		m_nFreeCash += nFreeCash;
	}

	public int GetHighScore()
	{
		return m_nHighScore;
	}

	public void SetHighScore(int nHighScore)
	{
		m_nHighScore = nHighScore;
	}

	public string GetLocation()
	{
		return m_strLocation;
	}

	public void SetLocation(string strLocation)
	{
		m_strLocation = strLocation;
	}

	public Player GetPlayer(int nIndex)
	{
		return m_Players[nIndex];
	}

	public ItemInventory GetItemInventory()
	{
		return m_ItemInventory;
	}
}
