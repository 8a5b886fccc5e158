/*
 * Reads the "tank_data" XML once, in the constructor, turning each tank element into TankStats
 * kept in file order; count and index lookups follow that order, while name and picture lookups go
 * by id, taking the first match.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;

public class TankData : XmlDataLoad {
	ArrayList m_lst = new ArrayList();
	public TankData() {
		XmlTextReader reader = LoadXml( "tank_data" );

		while( reader.Read() ) {
			if( reader.IsStartElement( "tank" ) ) {
				TankStats stats = new TankStats();
				// Convert.ToInt32 gives 0 for a missing attribute, so a tank without an id or
				// level reads as 0.
				stats.nID = Convert.ToInt32( reader.GetAttribute( "id" ) );
				stats.strName = reader.GetAttribute( "name" );
				stats.strPicture = reader.GetAttribute( "picture" );
				stats.nLevel = Convert.ToInt32( reader.GetAttribute( "level" ) );
				m_lst.Add( stats );
			}
		}
	}

	public int GetTankCount() {
		return m_lst.Count;
	}

	public TankStats GetTankStats( int nIndex ) {
		return (TankStats)m_lst[nIndex];
	}

	public string GetName( int nID ) {
		return Find( nID ).strName;
	}

	public string GetPicture( int nID ) {
		return Find( nID ).strPicture;
	}

	// An unknown id gives empty stats, so its name and picture are null.
	TankStats Find( int nID ) {
		foreach( TankStats stats in m_lst ) {
			if( stats.nID == nID )
				return stats;
		}

		return new TankStats();
	}
}
