/*
 * Opens a Resources TextAsset as an XML reader with no resolver, so external references aren't
 * resolved.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class XmlDataLoad {

	public XmlDataLoad() {
	}

	public XmlTextReader LoadXml( string strXml ) {
		TextAsset ta = (TextAsset)Resources.Load( strXml, typeof( TextAsset ) );
		XmlTextReader reader = new XmlTextReader( new StringReader( ta.text ) );
		reader.XmlResolver = null;
		return reader;
	}
}
