/*
 * Reads the text_data XML once, at construction, into a list of entries holding an id, a default
 * comment and a Korean comment. Lookups scan the list and return the first entry with that id, or
 * null.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;

public class TextData : XmlDataLoad {
	ArrayList m_lst = new ArrayList();
	public TextData() {
		Start();
	}

	void Start() {
		XmlTextReader reader = LoadXml( "text_data" );

		while( reader.Read () ) {
			if( reader.IsStartElement( "text" ) ) {
				TextLayers layers = new TextLayers();

				// 'id' 속성 추출
				layers.nID = Convert.ToInt32( reader.GetAttribute( "id" ) );

				// Each text element must hold comment and then comment_kr; ReadEndElement throws
				// XmlException when the reader isn't on an end tag.
				if( reader.Read() ) {
					if( reader.IsStartElement( "comment" ) ) {
						layers.strComment = reader.ReadString();
					}
					reader.ReadEndElement();
				}

				if( reader.Read() ) {
					if( reader.IsStartElement( "comment_kr" ) ) {
						layers.strComment_kr = reader.ReadString();
					}
					reader.ReadEndElement();
				}

				m_lst.Add(layers);
			}
		}
	}

	public string GetComment( int nID ) {
		for( int i = 0; i < m_lst.Count; i++ ) {
			TextLayers lay = (TextLayers)m_lst[i];
			if( lay.nID == nID )
				return lay.strComment;
		}

		return null;
	}

	public string GetComment_kr( int nID ) {
		for( int i = 0; i < m_lst.Count; i++ ) {
			TextLayers lay = (TextLayers)m_lst[i];
			if( lay.nID == nID )
				return lay.strComment_kr;
		}

		return null;
	}
}
