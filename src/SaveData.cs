/*
 * Writes a typed object to a file under Application.persistentDataPath with DataContractSerializer
 * and reads it back by the same type; the account it holds is a plain reference that callers set
 * and read.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// The save file's content, the account, written under Application.persistentDataPath.
/// </summary>
[Serializable]
public class SaveData
{
	// Attribute
	private Account	m_Account;

	// Function
	public bool IsHaveFile(string strName)
	{
		return File.Exists(Path.Combine(Application.persistentDataPath, strName));
	}

	public T LoadGameData<T>(string strName)
	{
		// A missing file throws; IsHaveFile can check beforehand.
		using (FileStream stream = File.OpenRead(Path.Combine(Application.persistentDataPath, strName)))
			return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
	}

	public void SaveGameData<T>(T data, string strName)
	{
		// File.Create replaces an existing file.
		using (FileStream stream = File.Create(Path.Combine(Application.persistentDataPath, strName)))
			new DataContractSerializer(typeof(T)).WriteObject(stream, data);
	}

	public void SetAccount(Account account)
	{
		m_Account = account;
	}

	public Account GetAccount()
	{
		return m_Account;
	}
}
