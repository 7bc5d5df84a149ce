/*
 * Keeps, as a singleton, the update-check record and the lists of file entries (folder type, file
 * name, version) for each scene type. LoadUpdateFile parses an update XML into m_UpdateFileInfo.
 * GetUpdateState then compares that version with the installed one to decide whether an update is
 * needed. LoadXml parses SET blocks for one scene type into a static dictionary keyed first by
 * scene type, then by folder type. The Get methods read that dictionary and return null or 0 when
 * nothing was loaded, and DestroyData empties it. Because the dictionary is static, every caller
 * shares the same data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class XmlTableDataMgr
{
	//Singleton
    #region *      Constructor
    XmlTableDataMgr()
    {

    }
    /// <summary>
    /// Created once when the type initializes, so _Inst always returns this same instance.
    /// </summary>
    private static readonly XmlTableDataMgr m_Instance = new XmlTableDataMgr();
    public static XmlTableDataMgr _Inst
    {
        get
        {
            return m_Instance;
        }
    }
    #endregion
	
	//파일갯수 List
	public static Dictionary< eBundleSceneType, CXmlElementInfo > m_DicTableInfoData = new Dictionary< eBundleSceneType, CXmlElementInfo > ();

	/// <summary>
	/// LoadUpdateFile fills this record and GetUpdateState reads its version string.
	/// </summary>
	public CUpdateFileInfo m_UpdateFileInfo = new CUpdateFileInfo ();

	//--------------------------------------------------------------------------------
	public void DestroyData()
	{
		// Only the shared scene dictionary is emptied. m_UpdateFileInfo keeps its last loaded
		// values.
		m_DicTableInfoData.Clear();
	}

	//--------------------------------------------------------------------------------
	public eUpdateState GetUpdateState()
	{
		// Compares dotted versions part by part, a missing part counting as 0. At the first part
		// that differs, it reports Update if the update version's part is greater, else None.
		// Example: installed 1.2 with update 1.3.1 gives Update at the second part; installed
		// 1.2.0 with update 1.2 gives None.
		eUpdateState UpdateState = eUpdateState.None;

		// The installed version comes from DownloadData_Mng. m_UpdateFileInfo.m_strVersion must
		// already be set by LoadUpdateFile, otherwise the Split call on it fails on null.
		string strCurrentVersion = DownloadData_Mng._Inst.currentVersion;
		strCurrentVersion = DownloadData_Mng._Inst.currentVersion;

		string[] strCurrentSplit = strCurrentVersion.Split(new char[] { '.' });
		string[] strUpdateSplit  = m_UpdateFileInfo.m_strVersion.Split (new char[] { '.' });

		// The loop runs over the longer of the two part lists, so trailing parts still take part
		// in the comparison.
		int iSplitCount = strCurrentSplit.Length;
		if ( iSplitCount < strUpdateSplit.Length )
		{
			iSplitCount = strUpdateSplit.Length;
		}

		for ( int i = 0; i < iSplitCount; i++ )
		{
			int iCurrentVersion = 0;
			int iUpdateVersion  = 0;

			if ( i < strCurrentSplit.Length )
			{
				// int.Parse throws on a non-numeric part, such as the second part of 1.2a.
				iCurrentVersion = int.Parse(strCurrentSplit[i]);
			}
			else
			{
				iCurrentVersion = 0;
			}

			if ( i < strUpdateSplit.Length )
			{
				iUpdateVersion = int.Parse(strUpdateSplit[i]);
			}
			else
			{
				iUpdateVersion = 0;
			}

			if ( (iUpdateVersion - iCurrentVersion) > 0 )
			{
				UpdateState = eUpdateState.Update;
				break;
			}
			else if ( iUpdateVersion < iCurrentVersion )
			{
				// An older update part ends the loop with None. For installed 2.0 and update 1.9,
				// the comparison stops at the first part.
				break;
			}
		}

		return UpdateState;
	}

	//--------------------------------------------------------------------------------
	public void LoadUpdateFile(string xmlText)
	{
		XmlTextReader reader = new XmlTextReader(new StringReader(xmlText));
		reader.XmlResolver = null;

		string tagName = string.Empty;

		// Clearing first makes fields missing from this XML come back as null or false instead of
		// a previous load's values.
		m_UpdateFileInfo.Clear ();
		//XML을 Tag -> 문자열 순으로 읽는다.
		while (reader.Read())
		{
			if (reader.NodeType == XmlNodeType.Element)
			{
				tagName = reader.Name;
			}
			else if (reader.NodeType == XmlNodeType.EndElement)
			{
				if (reader.Name == "UpdateCheck")
				{
				}
			}
			else if (reader.NodeType == XmlNodeType.Text)
			{
				if (tagName == "Version_Android")
				{
					// Only Version_Android text sets the version that GetUpdateState compares.
					m_UpdateFileInfo.m_strVersion = reader.Value;
				}
				else if (tagName == "Date")
				{
					m_UpdateFileInfo.m_strData = reader.Value;
				}
				else if (tagName == "AndroidMaket")
				{
					m_UpdateFileInfo.m_strAndroidMarketPath = reader.Value;
				}
				else if (tagName == "IPhoneMaket")
				{
					m_UpdateFileInfo.m_strIPhoneMarketPath= reader.Value;
				}
				else if (tagName == "UpdateFolderUse")
				{
					// The match is exact and case-sensitive. Any other text, such as True, leaves
					// the flag at the false that Clear set.
					if ( reader.Value == "true" )
					{
						m_UpdateFileInfo.m_UseUpdateFolder = true;
					}
					else if ( reader.Value == "false" )
					{
						m_UpdateFileInfo.m_UseUpdateFolder = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends to, rather than replaces, the entries for eType. Each closing SET adds one entry, so
	/// loading the same XML twice doubles both the lists and the count.
	/// </summary>
	public void LoadXml(eBundleSceneType eType, string xmlText)
	{
		XmlTextReader reader = new XmlTextReader(new StringReader(xmlText));
		reader.XmlResolver = null;
		
		string tagName = string.Empty;
		
		//XML의 자료형이 Set별로 끊어지게 되어있다. 
		//이것을 사용자가 미리 세트별로 파싱해서 들고 있도록 한다.
		CXmlTableInfo setParser = new CXmlTableInfo ();
		
		//XML을 Tag -> 문자열 순으로 읽는다.
		while (reader.Read())
		{
			if (reader.NodeType == XmlNodeType.Element)
			{
				tagName = reader.Name;
			}
			else if (reader.NodeType == XmlNodeType.EndElement)
			{
				// At each closing SET, the current setParser values are stored. setParser is not
				// reset between sets, so a field missing from one SET keeps the previous set's
				// value, or the initial default (enum default, version 1) for the first set.
				if (reader.Name == "SET")
				{
					CXmlElementInfo XmlElementInfo = null;
					// The container for a scene type is created on the first SET loaded for it.
					if ( m_DicTableInfoData.ContainsKey( eType ) == false )
					{
						XmlElementInfo = new CXmlElementInfo ();
						m_DicTableInfoData[ eType ] = XmlElementInfo;
					}
					else
					{
						XmlElementInfo = m_DicTableInfoData[ eType ];
					}

					if ( XmlElementInfo.m_DicFolderResource.ContainsKey( setParser.m_eBundleFolderType ) == false )
					{
						XmlElementInfo.m_DicFolderResource[setParser.m_eBundleFolderType] = new List<CXmlTableInfo>();
					}
				
					// A fresh copy is stored because setParser keeps being changed for later sets.
					// Adding setParser itself would make every stored entry show the last set's
					// values.
					CXmlTableInfo TmpElement = new CXmlTableInfo();
					TmpElement.m_eBundleScentType = eType;
					TmpElement.m_eBundleFolderType = setParser.m_eBundleFolderType;
					TmpElement.m_strFileName = setParser.m_strFileName;
					TmpElement.m_iVersion = setParser.m_iVersion;
					TmpElement.m_strResourceFolderName = setParser.m_strResourceFolderName;

					XmlElementInfo.m_DicFolderResource[TmpElement.m_eBundleFolderType].Add (TmpElement);
					// Counts sets across all folder types of this scene. Two Xml sets and one UI
					// set give 3.
					XmlElementInfo.m_iMaxCount++;
				}
			}
			else if (reader.NodeType == XmlNodeType.Text)
			{
				if (tagName == "Type")
				{
					// Unrecognized Type text leaves the folder type from the previous set in
					// place.
					if ( reader.Value == "Xml" )
					{
						setParser.m_eBundleFolderType = eBundleFolderType.Xml;
					}
					else if ( reader.Value == "UI" )
					{
						setParser.m_eBundleFolderType = eBundleFolderType.UI;
					}
					else if ( reader.Value == "Effect" )
					{
						setParser.m_eBundleFolderType = eBundleFolderType.Effect;
					}
					else if ( reader.Value == "Sound" )
					{
						setParser.m_eBundleFolderType = eBundleFolderType.Sound;
					}
				}
				else if (tagName == "FileName")
				{
					 setParser.m_strFileName = reader.Value;
				}
				else if (tagName == "Version")
				{
					// int.Parse throws on non-numeric version text.
					setParser.m_iVersion = int.Parse( reader.Value );
				}
			}
		}
	}

	//해당 씬타입의 갯수.
	public int GetXmlTableInfoMaxCount( eBundleSceneType SceneType )
	{
		// A scene type that was never loaded gives 0.
		if ( m_DicTableInfoData.ContainsKey( SceneType ) == true )
		{
			return m_DicTableInfoData[SceneType].m_iMaxCount;
		}
		
		return 0;
	}

	//해당 씬타입의 리스트.
	public List<CXmlTableInfo> GetXmlTableInfoList( eBundleSceneType SceneType, eBundleFolderType FolderType )
	{
		// Returns null when either the scene type or the folder type has no entries.
		if ( m_DicTableInfoData.ContainsKey( SceneType ) == true )
		{
			CXmlElementInfo XmlElementInfo = m_DicTableInfoData[SceneType];
			if ( XmlElementInfo.m_DicFolderResource.ContainsKey( FolderType ) == true )
			{
				return XmlElementInfo.m_DicFolderResource[ FolderType ];
			}
		}
		
		return null;                              
	}

	public CXmlElementInfo GetXmlElementInfo( eBundleSceneType SceneType )
	{
		if ( m_DicTableInfoData.ContainsKey( SceneType ) == true )
		{
			return m_DicTableInfoData[SceneType];
		}

		return null;
	}

	public IEnumerator GetXmlElementInfoIE()
	{
		// Yields KeyValuePair entries of scene type and CXmlElementInfo as objects, through the
		// non-generic interface. Changing the dictionary during enumeration invalidates the
		// enumerator.
		return m_DicTableInfoData.GetEnumerator ();
	}

	//등록된 씬타입의 전체 갯수.
	public int GetXmlElementTotalCnt()
	{
		// This is the number of scene types loaded, not the number of sets.
		return m_DicTableInfoData.Count;
	}
}
