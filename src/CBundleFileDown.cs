using UnityEngine;
using System.Security.Cryptography;
/// <summary>
/// Tracks one bundle download: m_iCurCount against m_iMaxCount, plus m_fPercent.
/// </summary>
public class CBundleDownData : System.Object
{
    public eBundleSceneType m_eBundleSceneType;
    public eBundleFolderType m_eBundleFolderType;
    public eBundleDownState m_eBundleDownState;
	
	public GameObject m_TargetObj;		// 타깃 오브젝트
	
	public string m_strFileName;		// File 명
	public string m_strFilePath;		// File Path
	public string m_strCallBackName;	// CallBack Method명
	
	public int m_iCurCount;				// 현재 다운된 수
	public int m_iMaxCount;             // 전체 catalog에서 가지고 있어야하는 갯수
    public int m_iVersion;              // 버전

    public float m_fPercent;			// 퍼센트
}

/// <summary>
/// Tracks an XML download with only scene type, state, file name and percent.
/// </summary>
public class CXmlDownData : System.Object
{
    public eBundleSceneType m_eBundleSceneType;
    public eBundleDownState m_eBundleDownState;

    public string m_strFileName;		// File 명

    public float m_fPercent;			// 퍼센트
}
