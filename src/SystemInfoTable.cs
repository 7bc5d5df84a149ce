/*
 * Parses an XML string of system settings into one shared record and exposes those values through
 * read-only properties. SystemInfoTable holds server URL strings and idle-time and reconnect
 * integers, and it can be copied field by field. SystemInfoTableMng is a process-wide singleton
 * that owns one such record. LoadXml streams the XML, remembers the most recently opened element
 * name and assigns each text node to the matching field. Until LoadXml has run, the properties
 * return the field defaults, null or 0.
 */
using System;
using System.Xml;
using System.IO;

public class SystemInfoTable
{
	public int				m_iIndex					= 0;
	public string			m_strDeviceInfoServerURL	= null;
	public string			m_strReceiptServerURL		= null;
	public string			m_strPushServerURL			= null;
	public string			m_strPurchaseInfoServerURL  = null;

	public int				m_nWebIdleTimeLimit			= 0;
	public int				m_nMobileIdleTimeLimit		= 0;
	public int				m_nReconnectCount			= 0;
	public int				m_nReconnectTime			= 0;

	public SystemInfoTable ()
	{
		
	}

	/// <summary>
	/// Copies each field from clone in turn. clone must not be null, and the string fields end up
	/// referring to the same immutable strings.
	/// </summary>
	public SystemInfoTable(SystemInfoTable clone)
	{
		m_iIndex					= clone.m_iIndex;
		m_strDeviceInfoServerURL	= clone.m_strDeviceInfoServerURL;
		m_strReceiptServerURL		= clone.m_strReceiptServerURL;
		m_strPushServerURL			= clone.m_strPushServerURL;
		m_strPurchaseInfoServerURL	= clone.m_strPurchaseInfoServerURL;
		m_nWebIdleTimeLimit			= clone.m_nWebIdleTimeLimit;
		m_nMobileIdleTimeLimit		= clone.m_nMobileIdleTimeLimit;
		m_nReconnectCount			= clone.m_nReconnectCount;
		m_nReconnectTime			= clone.m_nReconnectTime;

	}
}

//----------------------------------------------------------------------------
public class SystemInfoTableMng
{
	/// <summary>
	/// LoadXml fills this single record and every property reads it. It is never replaced, so
	/// fields absent from a later XML keep the values from an earlier load.
	/// </summary>
	SystemInfoTable tempInfo	     		= new SystemInfoTable();			//Stream로 받을 tmep파일.
	
	public SystemInfoTableMng()
	{

	}
	/// <summary>
	/// Created once when the type initializes, so _Inst always returns this same instance.
	/// </summary>
	private static readonly SystemInfoTableMng m_Instance = new SystemInfoTableMng();
	public static SystemInfoTableMng _Inst
	{
		get
		{
			return m_Instance;
		}
	}
	
    #region *          Interface Function
	public string ReceiptServerURL
	{
		get { return tempInfo.m_strReceiptServerURL; }
	}
	public string PushServerURL
	{
		get { return tempInfo.m_strPushServerURL; }
	}
	public string PurchaseInfoServerURL
	{
		get { return tempInfo.m_strPurchaseInfoServerURL; }
	}

	public int WebIdleTimeLimit
	{
		get { return tempInfo.m_nWebIdleTimeLimit; }
	}
	public int MobileIdleTimeLimit
	{
		get { return tempInfo.m_nMobileIdleTimeLimit; }
	}
	public int ReconnectCount
	{
		get { return tempInfo.m_nReconnectCount; }
	}
	public int ReconnectTime
	{
		get { return tempInfo.m_nReconnectTime; }
	}

	//----------------------------------------------------------------------------
	public void LoadXml(string xmlText)
	{
		XmlTextReader reader = new XmlTextReader(new StringReader(xmlText));
		// With no resolver set, references to external resources inside the XML are not fetched.
		reader.XmlResolver = null;
		string tagName = string.Empty;
		
		while (reader.Read())
		{
			if (reader.NodeType == XmlNodeType.Element)
			{
				// The last opened element name decides where the following text goes. It is not
				// reset on end tags.
				tagName = reader.Name;
			}
			else if (reader.NodeType == XmlNodeType.EndElement)
			{
				if (reader.Name == "SystemInfoItem")
				{
				}
			}
			else if (reader.NodeType == XmlNodeType.Text)
			{
				// Tags not listed here are ignored. Numeric tags go through int.Parse, which
				// throws on non-numeric text. A repeated tag overwrites the earlier value:
				// ReconnectCount 3 followed by ReconnectCount 5 leaves 5.
				if (tagName == "Index")
				{
					tempInfo.m_iIndex = int.Parse(reader.Value);
				}
				else if (tagName == "DeviceInfoServerURL")
				{
					tempInfo.m_strDeviceInfoServerURL = reader.Value;
				}
				else if (tagName == "ReceiptServerURL")
				{
					tempInfo.m_strReceiptServerURL = reader.Value;
				}
				else if (tagName == "PushServerURL")
				{
					tempInfo.m_strPushServerURL = reader.Value;
				}
				else if (tagName == "PurchaseInfoServerURL")
				{
					tempInfo.m_strPurchaseInfoServerURL = reader.Value;
				}
				else if (tagName == "WebIdleTimeLimit")
				{
					tempInfo.m_nWebIdleTimeLimit = int.Parse(reader.Value);
				}
				else if (tagName == "MobileIdleTimeLimit")
				{
					tempInfo.m_nMobileIdleTimeLimit = int.Parse(reader.Value);
				}
				else if (tagName == "ReconnectCount")
				{
					tempInfo.m_nReconnectCount = int.Parse(reader.Value);
				}
				else if (tagName == "ReconnectTime")
				{
					 tempInfo.m_nReconnectTime = int.Parse(reader.Value);
				}
			}
		}
	}
    #endregion
}
