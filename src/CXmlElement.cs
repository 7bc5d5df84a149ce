using System.Collections.Generic;


/// <summary>
/// Bundle files of one scene, grouped by folder type.
/// </summary>
public class CXmlElementInfo
{
	//최대개수 SET
	public int m_iMaxCount = 0;
	public Dictionary<eBundleFolderType, List<CXmlTableInfo> > m_DicFolderResource = new Dictionary<eBundleFolderType, List<CXmlTableInfo> > ();

	public List<CXmlTableInfo> GetXmlTableInfo( eBundleFolderType eFolderType )
	{
		// Returns the stored list itself, or null when no SET of that folder type was loaded.
		if ( m_DicFolderResource.ContainsKey( eFolderType ) )
		{
			return m_DicFolderResource[ eFolderType ];
		}

		return null;
	}
}

public class CXmlTableInfo 
{
	public eBundleSceneType m_eBundleScentType;		//지금 item에 해당되는 sceneType

	public eBundleFolderType m_eBundleFolderType;	//지금 상태 xml의 type

	public string m_strFileName;					//지금 상태 xml의 파일명

	public string m_strResourceFolderName;			//지금 상태 xml의 resource folder

	/// <summary>
	/// Stays 1 for a SET without a Version tag unless an earlier SET in the same document set it.
	/// </summary>
	public int	  m_iVersion = 1;
}
