/*
 * Downloads and keeps the game's data for a Unity client: XML tables fetched with WWW, and asset
 * bundles loaded through Unity's bundle cache, with the loaded objects stored in a dictionary
 * keyed by folder type and then by file name. SetBundleType chooses the service or develop paths
 * and the load mode from gPTBuffer, and the coroutines then fetch data. Each coroutine reports its
 * progress to a receiver object through SendMessage, using the callback name it was given. All of
 * them read and write the one shared m_eBundleDownState field, so that field holds whatever the
 * last running loader set. LoadUpdateFiles sets currentVersion and updateVersion, which
 * Xml_InfoLoad and GetPathName then use, while GetResourceData and DestroyResource hand out and
 * release the stored objects.
 */
using UnityEngine;	
using System.Collections;
using System.Collections.Generic;

public class DownloadData_Mng : MonoBehaviour 
{
	/// <summary>
	/// Cached instance. Awake assigns it, and the _Inst getter only searches the scene while it is
	/// still null.
	/// </summary>
	static DownloadData_Mng m_Instance = null;

	public static DownloadData_Mng _Inst
	{
		get
		{
			if(m_Instance == null)
				m_Instance = FindObjectOfType(typeof(DownloadData_Mng)) as DownloadData_Mng;
			return m_Instance;
		}
	}

	/// <summary>
	/// Stays NonSet until SetBundleType or Create assigns it. It decides which branch every loader
	/// and GetPathName takes.
	/// </summary>
	[HideInInspector] public eBundleDownLocation m_eUseAssetBundle = eBundleDownLocation.NonSet;
	public string m_strServiceDomainPath = "http://downloads.example/assetbundles/real/init";
	public string m_strDevelopDomainPath = "http://downloads.example/assetbundles/test/init";
	public string m_strServiceUpdatePath = "http://downloads.example/assetbundles/real/update";
	public string m_strDevelopUpdatePath = "http://downloads.example/assetbundles/test/update";

	[SerializeField] private string m_strDevelopProductURL = "http://downloads.example/assetbundles/test/init/Android";
	[SerializeField] private string m_strServiceProductURL = "http://downloads.example/assetbundles/real/init/Android";


	/// <summary>
	/// Package type 0 selects the service URL; any other value selects the develop URL.
	/// </summary>
	public string ProductURL
	{
		get
		{
			if(gPTBuffer.GAME_PACKAGE_TYPE == 0)
				return m_strServiceProductURL;
			else
				return m_strDevelopProductURL;
		}
	}

	/// <summary>
	/// Set to true when the update table reports eUpdateState.None or when the product file
	/// arrives. The final loop of LoadChipProductsFile reads it.
	/// </summary>
	private bool m_UpdateMove = false;

	[HideInInspector] public string m_strUpdatePath = "http://downloads.example/assetbundles/real/update/Android";
	[HideInInspector] public string m_strDomainPath = "http://downloads.example/assetbundles/real/init/Android";

	/// <summary>
	/// Shared by every loader coroutine and overwritten at the start of each one.
	/// </summary>
	eBundleDownState m_eBundleDownState = eBundleDownState.Start;
	/// <summary>
	/// Seconds of real time a single request may run before it is marked TimeOut. The loaders
	/// measure it with realtimeSinceStartup, so Time.timeScale has no effect on it.
	/// </summary>
	float m_fOutTimer = 180;

	/// <summary>
	/// Holds m_iMaxCount of the scene most recently passed to the per-scene LoadBundleFiles.
	/// </summary>
	public int m_iBundleLoadMaxCount = 0;
	/// <summary>
	/// Polling interval in seconds. Each poll of a running request also sends one progress message.
	/// </summary>
	float m_fCheckTime = 0.02f;

	public string currentVersion = "1.0.0";
	public string updateVersion = "1.0.0";
	/// <summary>
	/// Copied from the "FirstDownload" preference in Xml_InfoLoad. The value 0 selects the init
	/// paths and any other value selects the update paths, both here and in GetPathName.
	/// </summary>
	public int m_iFirstDownload = 0;

	// 받은 에셋 번들 리소스를 담아 놓는 곳.
	Dictionary < eBundleFolderType, Dictionary < string, AssetDataInfo > > m_DicResourceData 
		= new Dictionary < eBundleFolderType, Dictionary < string, AssetDataInfo > >();


	/// <summary>
	/// Replaces whatever instance _Inst would have found, so later calls return this object without
	/// a scene search.
	/// </summary>
	void Awake()
	{
		m_Instance = this;
	}

	/// <summary>
	/// Must run before the loaders, because they build their URLs from m_strDomainPath and
	/// m_strUpdatePath. A deviceType of 1 or 2 selects network bundles; any other value selects
	/// local Resources loading.
	/// </summary>
	public void SetBundleType()
	{
		if(gPTBuffer.GAME_PACKAGE_TYPE == 0)
		{
			m_strDomainPath = m_strServiceDomainPath;
			m_strUpdatePath = m_strServiceUpdatePath;
		}
		else
		{
			m_strDomainPath = m_strDevelopDomainPath;
			m_strUpdatePath = m_strDevelopUpdatePath;
		}

		if(gPTBuffer.deviceType == 1)
			m_eUseAssetBundle = eBundleDownLocation.UseBundleNetDown;
		else if(gPTBuffer.deviceType == 2)
			m_eUseAssetBundle = eBundleDownLocation.UseBundleNetDown;
		else
			m_eUseAssetBundle = eBundleDownLocation.NonUseBundleDown;
	}


	/// <summary>
	/// Only fills in network mode when SetBundleType has not yet set a mode.
	/// </summary>
	public void Create(GameObject parent)
	{
		gameObject.name = GetType().ToString();
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = Vector3.zero;

		if(m_eUseAssetBundle == eBundleDownLocation.NonSet)
			m_eUseAssetBundle = eBundleDownLocation.UseBundleNetDown;
	}

	// 받은 리소스 데이터를 넣어 놓는다.
	public bool AddResourceData(eBundleFolderType eFolderType, string strResName, AssetDataInfo dataInfo)
	{
		// Creates the inner dictionary the first time a folder type is used.
		if(m_DicResourceData.ContainsKey(eFolderType) == false)
			m_DicResourceData[eFolderType] = new Dictionary<string, AssetDataInfo > ();

		// A name that is already stored is not replaced and the method returns false, so the first
		// stored object for a name wins.
		if(m_DicResourceData[eFolderType].ContainsKey(strResName) == false)
			m_DicResourceData[eFolderType][strResName] = dataInfo;
		else 
			return false;
		return true;
	}

	public void DestroyXmlInfo()
	{
		// Clears the flag that LoadUpdateFiles and LoadChipProductsFile set, together with the
		// table data.
		m_UpdateMove = false;
		XmlTableDataMgr._Inst.DestroyData();
	}


	// 받은 리소스 데이터를 찾아 리턴한다.
	public UnityEngine.Object FindResourceData(eBundleFolderType eFolderType, string strResName)
	{
		// Returns null when the folder or the name is missing, and also when the stored object is
		// null.
		if(m_DicResourceData.ContainsKey(eFolderType))
			if(m_DicResourceData[eFolderType].ContainsKey(strResName))
				return m_DicResourceData[eFolderType][strResName].m_ResourceObj;
		return null;
	}

	/// <summary>
	/// Looks in the stored objects first. Only NonUseBundleDown falls back to LoadResourceFile,
	/// which can also store the result, so in network mode a miss returns null.
	/// </summary>
	public UnityEngine.Object GetResourceData(eBundleFolderType eFolderType, string strResName)
	{
		UnityEngine.Object ResObj = null;
		ResObj = FindResourceData(eFolderType, strResName);
		if(ResObj == null && m_eUseAssetBundle == eBundleDownLocation.NonUseBundleDown)
			ResObj = LoadResourceFile(eFolderType, strResName);

		return ResObj;
	}

	/// <summary>
	/// In network mode it requests {update path}/xml/Android/SystemInfo.xml, passes the text to
	/// SystemInfoTableMng and sends the receiver bare eBundleDownState values.
	/// </summary>
	public IEnumerator LoadSystemInfoFile(GameObject RecvObj, string strCallBackName)
	{
		m_eBundleDownState = eBundleDownState.Start;

		string strBundleFileName = "SystemInfo.xml";
		string strAllPathName = null;
		string strPlatform = null;


		strPlatform = "Mobile";

		if(m_eUseAssetBundle == eBundleDownLocation.NonUseBundleDown)
			strAllPathName = string.Format("Assets/GameData/{0}/UpdateFile/{1}", strPlatform, strBundleFileName);
		else if(m_eUseAssetBundle == eBundleDownLocation.UseBundleFolderDown)
			strAllPathName = string.Format("Assets/GameData/{0}/UpdateFile/{1}", strPlatform, strBundleFileName);
		else if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
			strPlatform = "Android";
			strAllPathName = string.Format("{0}/xml/{1}/{2}", m_strUpdatePath, strPlatform, strBundleFileName);
		}


		string strDownText = null;
		Object ResObj = null;
		WWW wwwData = null;

		if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
			wwwData = new WWW(strAllPathName);

			// The deadline is fixed once, so the request gets m_fOutTimer seconds in total, not
			// per poll.
			float stop = Time.realtimeSinceStartup + m_fOutTimer;
			while(wwwData.isDone == false)
			{
				m_eBundleDownState = eBundleDownState.DownLoading;
				
				if(Time.realtimeSinceStartup >= stop)
				{
					m_eBundleDownState = eBundleDownState.TimeOut;
					break;
				}

				// Each message sent while the request runs carries DownLoading.
				RecvObj.SendMessage(strCallBackName, m_eBundleDownState,  SendMessageOptions.DontRequireReceiver);

				yield return new WaitForSeconds(m_fCheckTime);
			}

			// A TimeOut state is kept as it is; otherwise a null error means Complete and any
			// error means Fail.
			if(m_eBundleDownState != eBundleDownState.TimeOut)
			{
				if(wwwData != null && wwwData.error == null)
				{
					m_eBundleDownState = eBundleDownState.Complete;
					strDownText = wwwData.text;
				}
				else m_eBundleDownState = eBundleDownState.Fail;
			}

			// Called after the text has been copied out, so strDownText stays valid.
			wwwData.Dispose();

		}
		else if(ResObj != null)
		{
			m_eBundleDownState = eBundleDownState.Complete;
			TextAsset TagleList = Instantiate(ResObj) as TextAsset;
			if(TagleList != null) strDownText = TagleList.text;
			else m_eBundleDownState = eBundleDownState.Fail;
		}
		else m_eBundleDownState = eBundleDownState.Fail;

		// The table is parsed only when text was received.
		if(strDownText != null)
		{
			SystemInfoTableMng._Inst.LoadXml(strDownText);
		}

		// The state holds one value, so at most one final message is sent. DontRequireReceiver
		// makes a receiver without that method fail silently.
		if(m_eBundleDownState == eBundleDownState.Complete)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		else if(m_eBundleDownState == eBundleDownState.TimeOut)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		else if(m_eBundleDownState == eBundleDownState.Fail)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);

		// This never actually waits: Complete skips the loop and ends with true, while Fail or
		// TimeOut end at once with yield break. Either way a caller using yield return
		// StartCoroutine resumes.
		while(m_eBundleDownState != eBundleDownState.Complete)
		{
			if(m_eBundleDownState == eBundleDownState.Fail || m_eBundleDownState == eBundleDownState.TimeOut) yield break;
			yield return new WaitForSeconds(m_fCheckTime);
		}
		yield return true;
	}


	/// <summary>
	/// Fetches UpdateFile.xml and asks XmlTableDataMgr for the update state. Update stores
	/// FirstUpdate = 1 and None sets m_UpdateMove. After a Complete download it loads the saved and
	/// the new version strings.
	/// </summary>
	public IEnumerator LoadUpdateFiles(GameObject RecvObj, string strCallBackName)
	{
		m_UpdateMove = false;
		m_eBundleDownState = eBundleDownState.Start;

		string strBundleFileName = "UpdateFile.xml";
		string strAllPathName = null;
		string strPlatform = null;


		strPlatform = "Mobile";

		if(m_eUseAssetBundle == eBundleDownLocation.NonUseBundleDown)
			strAllPathName = string.Format("Assets/GameData/{0}/UpdateFile/{1}", strPlatform, strBundleFileName);
		else if(m_eUseAssetBundle == eBundleDownLocation.UseBundleFolderDown)
			strAllPathName = string.Format("Assets/GameData/{0}/UpdateFile/{1}", strPlatform, strBundleFileName);
		else if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
			strPlatform = "Android";
			// The platform comes before "xml" here, the reverse of the SystemInfo path.
			strAllPathName = string.Format("{0}/{1}/xml/{2}", m_strUpdatePath, strPlatform, strBundleFileName);
		}


		string strDownText = null;
		Object ResObj = null;
		WWW wwwData = null;

		if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
			wwwData = new WWW(strAllPathName);
			
			float stop = Time.realtimeSinceStartup + m_fOutTimer;
			while(wwwData.isDone == false)
			{
				m_eBundleDownState = eBundleDownState.DownLoading;
				
				if(Time.realtimeSinceStartup >= stop)
				{
					m_eBundleDownState = eBundleDownState.TimeOut;
					break;
				}

				RecvObj.SendMessage(strCallBackName, m_eBundleDownState,  SendMessageOptions.DontRequireReceiver);
				
				yield return new WaitForSeconds(m_fCheckTime);
			}
			
			if(m_eBundleDownState != eBundleDownState.TimeOut)
			{
				if(wwwData != null && wwwData.error == null)
				{
					m_eBundleDownState = eBundleDownState.Complete;
					strDownText = wwwData.text;
				}
				else m_eBundleDownState = eBundleDownState.Fail;
			}
			
			wwwData.Dispose();
			
		}
		else if(ResObj != null)
		{
			m_eBundleDownState = eBundleDownState.Complete;
			TextAsset TagleList = Instantiate(ResObj) as TextAsset;
			if(TagleList != null) strDownText = TagleList.text;
			else m_eBundleDownState = eBundleDownState.Fail;
		}
		else m_eBundleDownState = eBundleDownState.Fail;

		if(strDownText != null)
		{
			XmlTableDataMgr._Inst.LoadUpdateFile(strDownText);
			eUpdateState eState = XmlTableDataMgr._Inst.GetUpdateState();
			switch(eState)
			{
			case	eUpdateState.Update :
				PlayerPrefs.SetInt("FirstUpdate", 1);
				break;
				
			case	eUpdateState.None :
				m_UpdateMove = true;
				break;
			}
		}
		
		// These are separate ifs, but since the state holds one value only one of them fires.
		if(m_eBundleDownState == eBundleDownState.Complete)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		if(m_eBundleDownState == eBundleDownState.TimeOut)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		if(m_eBundleDownState == eBundleDownState.Fail)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		
		while(m_eBundleDownState != eBundleDownState.Complete)
		{
			if(m_eBundleDownState == eBundleDownState.Fail || m_eBundleDownState == eBundleDownState.TimeOut) yield break;
			yield return new WaitForSeconds(m_fCheckTime);
		}

		// PlayerPrefs.GetString returns an empty string for a missing key, so the first run uses
		// "1.0.0". The "Version" key is written by GetPathName.
		currentVersion = PlayerPrefs.GetString("Version");
		if(currentVersion == string.Empty)
			currentVersion = "1.0.0";
		// Read only after a Complete download, so m_UpdateFileInfo has already been filled from
		// this file.
		updateVersion = XmlTableDataMgr._Inst.m_UpdateFileInfo.m_strVersion;

		yield return true;
	}

	/// <summary>
	/// Always downloads over the network from ProductURL, whatever the load mode is. The received
	/// text is not parsed; it only sets m_UpdateMove.
	/// </summary>
	public IEnumerator LoadChipProductsFile(GameObject RecvObj, string strCallBackName)
	{
		m_UpdateMove = false;
		m_eBundleDownState = eBundleDownState.Start;
		
		string strBundleFileName = "ChipProducts.xml";
		string strAllPathName = null;

		strAllPathName = string.Format("{0}/xml/Product/{1}", ProductURL, strBundleFileName);
		
		string strDownText = null;
		WWW wwwData = null;

		wwwData = new WWW(strAllPathName);
		
		float stop = Time.realtimeSinceStartup + m_fOutTimer;
		while(wwwData.isDone == false)
		{
			m_eBundleDownState = eBundleDownState.DownLoading;
			
			if(Time.realtimeSinceStartup >= stop)
			{
				m_eBundleDownState = eBundleDownState.TimeOut;
				break;
			}
			
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState,  SendMessageOptions.DontRequireReceiver);
			
			yield return new WaitForSeconds(m_fCheckTime);
		}
		
		if(m_eBundleDownState != eBundleDownState.TimeOut)
		{
			if(wwwData != null && wwwData.error == null)
			{
				m_eBundleDownState = eBundleDownState.Complete;
				strDownText = wwwData.text;
			}
			else m_eBundleDownState = eBundleDownState.Fail;
		}
		
		wwwData.Dispose();

		// Complete is reached only together with text, so a Complete download also sets
		// m_UpdateMove to true.
		if(strDownText !=null)
		{
			m_UpdateMove = true;
		}
		
		if(m_eBundleDownState == eBundleDownState.Complete)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		if(m_eBundleDownState == eBundleDownState.TimeOut)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		if(m_eBundleDownState == eBundleDownState.Fail)
			RecvObj.SendMessage(strCallBackName, m_eBundleDownState, SendMessageOptions.DontRequireReceiver);
		
		while(m_eBundleDownState != eBundleDownState.Complete)
		{
			if(m_eBundleDownState == eBundleDownState.Fail || m_eBundleDownState == eBundleDownState.TimeOut) yield break;
			yield return new WaitForSeconds(m_fCheckTime);
		}

		// With m_UpdateMove true this ends through yield break on its first pass. If a callback
		// cleared the flag, for example through DestroyXmlInfo, the loop yields false every frame
		// until the flag is set again.
		while(m_eBundleDownState == eBundleDownState.Complete)
		{
			if(m_UpdateMove == false)
			{
				yield return false;
			}
			else
			{
				yield break;
			}
		}

		yield return true;
	}

	/// <summary>
	/// Needs the update table from LoadUpdateFiles, since the store path comes from
	/// m_UpdateFileInfo.
	/// </summary>
	public void OnUpdateMove()
	{
		Application.OpenURL(XmlTableDataMgr._Inst.m_UpdateFileInfo.m_strAndroidMarketPath);
	}
	

	/// <summary>
	/// The counter starts at 1 and stops before 2, so only the scene type with value 1 is loaded.
	/// Each load is awaited before the counter moves on.
	/// </summary>
	public IEnumerator LoadXmlInfo(GameObject RecvObj, string strCallBackName)
	{

		int iCnt = 1;
		while(iCnt < 2)
		{
			eBundleSceneType eSceneType = (eBundleSceneType)iCnt;
			
			yield return StartCoroutine(Xml_InfoLoad(eSceneType, RecvObj, strCallBackName));
			iCnt ++;
		}
	}

	/// <summary>
	/// The file name is the enum's name. The receiver gets one CXmlDownData object that is updated
	/// between messages, not separate copies.
	/// </summary>
	public IEnumerator Xml_InfoLoad(eBundleSceneType eBundleType, GameObject targetObj, string strCallBackName)
	{
		m_eBundleDownState = eBundleDownState.Start;

		string strBundleFileName = eBundleType.ToString();
		string strAllPathName = null;
		string strPlatform = null;
		string strVersion = null;

		strPlatform = "Mobile";
		strVersion = currentVersion;

		if(m_eUseAssetBundle == eBundleDownLocation.NonUseBundleDown || m_eUseAssetBundle == eBundleDownLocation.UseBundleFolderDown)
			strAllPathName = string.Format("Assets/ResourcesBundle/{0}/TableData/{1}.xml", strPlatform, strBundleFileName);
		else if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
			// GetInt returns 0 for a missing key, so a device that never stored FirstDownload
			// requests the init path.
			m_iFirstDownload = PlayerPrefs.GetInt("FirstDownload");
			strPlatform = "Android";
			if(m_iFirstDownload == 0)
				strAllPathName = string.Format("{0}/init/{1}/TableData/{2}.xml", m_strDomainPath, strPlatform, strBundleFileName);
			else
				strAllPathName = string.Format("{0}/update/{1}/TableData/{2}.xml", m_strDomainPath, strPlatform, strBundleFileName);
		}

		CXmlDownData xmlData = new CXmlDownData();
		xmlData.m_fPercent = 0;
		xmlData.m_strFileName = strBundleFileName;
		xmlData.m_eBundleSceneType = eBundleType;
		xmlData.m_eBundleDownState = m_eBundleDownState;
		// First message: percent 0, state Start.
		targetObj.SendMessage(strCallBackName, xmlData, SendMessageOptions.DontRequireReceiver);


		string strDownText = null;
		Object ResObj = null;
		WWW wwwData = null;

		if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
			wwwData = new WWW(strAllPathName);

			float stop = Time.realtimeSinceStartup + m_fOutTimer;
			while(wwwData.isDone == false)
			{
				m_eBundleDownState = eBundleDownState.DownLoading;
				
				if(Time.realtimeSinceStartup >= stop)
				{
					m_eBundleDownState = eBundleDownState.TimeOut;
					break;
				}

				// WWW progress runs from 0 to 1 while the request is running.
				xmlData.m_fPercent = wwwData.progress;
				targetObj.SendMessage(strCallBackName, xmlData,  SendMessageOptions.DontRequireReceiver);

				yield return new WaitForSeconds(m_fCheckTime);
			}

			xmlData.m_fPercent = wwwData.progress;

			if(m_eBundleDownState != eBundleDownState.TimeOut)
			{
				if(wwwData != null && wwwData.error == null)
				{
					m_eBundleDownState = eBundleDownState.Complete;
					strDownText = wwwData.text;
				}
				else m_eBundleDownState = eBundleDownState.Fail;
			}
			wwwData.Dispose();
		}
		else if(ResObj != null)
		{
			m_eBundleDownState = eBundleDownState.Complete;
			TextAsset TagleList = Instantiate(ResObj) as TextAsset;
			if(TagleList != null) strDownText = TagleList.text;
			else m_eBundleDownState = eBundleDownState.Fail;
		}
		else m_eBundleDownState = eBundleDownState.Fail;

		// Missing text forces Fail, even if the state was something else before.
		if(strDownText != null)
		{
			XmlTableDataMgr._Inst.LoadXml(eBundleType, strDownText);
		}
		else m_eBundleDownState = eBundleDownState.Fail;

		// The final message always carries percent 1, whatever the outcome, so the receiver has to
		// check the state to tell success from failure.
		xmlData.m_fPercent = 1.0f;
		xmlData.m_eBundleDownState = m_eBundleDownState;
		if(m_eBundleDownState == eBundleDownState.Complete)
			targetObj.SendMessage(strCallBackName, xmlData, SendMessageOptions.DontRequireReceiver);
		if(m_eBundleDownState == eBundleDownState.TimeOut)
			targetObj.SendMessage(strCallBackName, xmlData, SendMessageOptions.DontRequireReceiver);
		if(m_eBundleDownState == eBundleDownState.Fail)
			targetObj.SendMessage(strCallBackName, xmlData, SendMessageOptions.DontRequireReceiver);

		while(m_eBundleDownState != eBundleDownState.Complete)
		{
			if(m_eBundleDownState == eBundleDownState.Fail || m_eBundleDownState == eBundleDownState.TimeOut) yield break;
			yield return new WaitForSeconds(m_fCheckTime);
		}
		yield return true;
	}

	/// <summary>
	/// Searches the entries of every scene in the enumerator's order and returns the first table
	/// entry whose folder and file name match, or null if none does.
	/// </summary>
	public CXmlTableInfo GetTableInfo(eBundleFolderType eFolderType, string strFileName)
	{
		IEnumerator elementEnumerator = XmlTableDataMgr._Inst.GetXmlElementInfoIE();
		while(elementEnumerator.MoveNext())
		{
			// If the enumerator yields any other element type, this cast throws
			// InvalidCastException.
			KeyValuePair < eBundleSceneType, CXmlElementInfo > data = (KeyValuePair < eBundleSceneType, CXmlElementInfo >)elementEnumerator.Current;
			if(data.Value.m_DicFolderResource.ContainsKey(eFolderType))
			{
				List < CXmlTableInfo > tableList = data.Value.m_DicFolderResource[eFolderType];
				for(int iCnt = 0; iCnt < tableList.Count; iCnt ++)
				{
					if(tableList[iCnt].m_strFileName == strFileName)
					{
						return tableList[iCnt];
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Loads from Resources with "{folder}/{file}", so folder UI and file "Main" give "UI/Main".
	/// The object is stored only when a table entry lists the file and the load succeeded;
	/// otherwise it is returned without being stored, or null is returned.
	/// </summary>
	public UnityEngine.Object LoadResourceFile(eBundleFolderType eFolderType, string strFileName)
	{
		UnityEngine.Object ResObj = Resources.Load(string.Format("{0}/{1}", eFolderType, strFileName));

		CXmlTableInfo tableInfo = GetTableInfo(eFolderType, strFileName);

		if(tableInfo != null)
		{
			string allPath = GetPathName(tableInfo.m_eBundleScentType, 
			                             tableInfo.m_eBundleFolderType, tableInfo.m_strFileName);
			// The Unity object converts to false when it is null or destroyed.
			if(ResObj)
			{
				AssetDataInfo dataInfo = new AssetDataInfo();
				dataInfo.m_ResourceObj = ResObj;

				AddResourceData(tableInfo.m_eBundleFolderType, tableInfo.m_strFileName, dataInfo);
				return ResObj;
			}
		}
		return ResObj;
	}

	/// <summary>
	/// Each argument is unboxed as int, so it must be a boxed int or an int-based enum value; any
	/// other type throws. The offsets add up the file counts of the earlier scenes. For scenes with
	/// 3 and 5 files the offsets are 0 and 3 and the total is 8, so the second scene reports files
	/// 4 to 8 of 8.
	/// </summary>
	public IEnumerator LoadBundleFiles(GameObject targetObj, string strCallBackName, params object[] eBundleType)
	{
		List < int > listCurCount = new List<int>();
		int iMaxCount = 0;

		for(int iCnt = 0; iCnt < eBundleType.Length; iCnt ++)
		{
			CXmlElementInfo info = XmlTableDataMgr._Inst.GetXmlElementInfo((eBundleSceneType)(int)eBundleType[iCnt]);
			listCurCount.Add(iMaxCount);
			// A scene without table info adds no files but still gets an offset entry, so the list
			// indexes stay aligned with the arguments.
			if(info != null)
			{
				iMaxCount += info.m_iMaxCount;
			}
		}

		// When the total is 0, nothing is loaded and the coroutine simply yields true.
		if(iMaxCount > 0)
		{

			for(int iCnt = 0; iCnt < eBundleType.Length; iCnt ++)
			{

				yield return StartCoroutine(_Inst.LoadBundleFiles((eBundleSceneType)(int)eBundleType[iCnt], targetObj, strCallBackName,
				                                                 listCurCount[iCnt], iMaxCount));
			}
		}

		yield return true;
	}

	/// <summary>
	/// In NonUseBundleDown mode it sends a single message and loads nothing. Otherwise it loads
	/// every file the scene's table lists, one after another, and finally yields true.
	/// </summary>
	public IEnumerator LoadBundleFiles(eBundleSceneType eBundleType, GameObject targetObj, string strCallBackName,
	                                   int iAddCount = 0, int iMaxCount = 0)
	{
		m_eBundleDownState = eBundleDownState.Start;

		CBundleDownData bundleData = new CBundleDownData();
		bundleData.m_eBundleDownState = m_eBundleDownState;
		bundleData.m_eBundleSceneType = eBundleType;
		bundleData.m_TargetObj = targetObj;
		bundleData.m_strCallBackName = strCallBackName;

		if(m_eUseAssetBundle == eBundleDownLocation.NonUseBundleDown)
		{
			m_eBundleDownState = eBundleDownState.Fail;
			targetObj.SendMessage(strCallBackName, bundleData, SendMessageOptions.DontRequireReceiver);
			yield return false;
		}
		else
		{
			CXmlElementInfo info = XmlTableDataMgr._Inst.GetXmlElementInfo(eBundleType);
			if(info != null)
			{
				m_iBundleLoadMaxCount = info.m_iMaxCount;
				// Uses the total across all scenes when the caller gave one, otherwise this
				// scene's own count.
				if(iMaxCount > 0) bundleData.m_iMaxCount = iMaxCount;
				else bundleData.m_iMaxCount = info.m_iMaxCount;
				// Counts from 1 and adds iAddCount, which gives the file's position across every
				// scene being loaded.
				int iCurCount = 1;
				foreach(var data in info.m_DicFolderResource)
				{
					for(int iCnt = 0; iCnt < data.Value.Count; iCnt ++)
					{
						bundleData.m_iCurCount = iCurCount + iAddCount;
						bundleData.m_iVersion = data.Value[iCnt].m_iVersion;
						bundleData.m_eBundleFolderType = data.Value[iCnt].m_eBundleFolderType;
						bundleData.m_strFileName = data.Value[iCnt].m_strFileName;

						// The same bundleData object is reused for every file; its fields are
						// overwritten before each LoadBundle call.
						yield return StartCoroutine(LoadBundle(bundleData));
						iCurCount ++;
						// Computed after the file has loaded, and m_iCurCount still refers to that
						// file, so file 4 of 8 gives 0.5.
						bundleData.m_fPercent = (float)bundleData.m_iCurCount / (float)bundleData.m_iMaxCount;
						LoginManager.Instance.SliderLoading();
					}
				}
			}
			else yield return false;
		}
		yield return true;
	}

	/// <summary>
	/// LoadFromCacheOrDownload takes a version number, so Unity's cache can return a stored copy
	/// for the same URL and version. The asset type depends on the folder: UI loads a GameObject,
	/// Effect a Texture, Sound an AudioClip and Xml a TextAsset. Any other folder type leaves
	/// ResObj null, which ends in Fail.
	/// </summary>
	public IEnumerator LoadBundle(CBundleDownData bundleData)
	{
		// A null file name ends the coroutine without sending any message.
		if(bundleData.m_strFileName == null) yield break;

		m_eBundleDownState = eBundleDownState.DownLoading;
		bundleData.m_eBundleDownState = m_eBundleDownState;

		string strAllPath = null;


		strAllPath = GetPathName(bundleData.m_eBundleSceneType, bundleData.m_eBundleFolderType, bundleData.m_strFileName);

		WWW www = WWW.LoadFromCacheOrDownload(strAllPath, bundleData.m_iVersion);

		float stop = Time.realtimeSinceStartup + m_fOutTimer;
		while(www.isDone == false)
		{
			if(Time.realtimeSinceStartup >= stop)
			{
				m_eBundleDownState = eBundleDownState.TimeOut;
				break;
			}

			bundleData.m_fPercent = www.progress;
			bundleData.m_TargetObj.SendMessage(bundleData.m_strCallBackName, bundleData, SendMessageOptions.DontRequireReceiver);

			yield return new WaitForSeconds(m_fCheckTime);

		}

		// A TimeOut state is kept as it is, and no asset is read in that case.
		if(m_eBundleDownState != eBundleDownState.TimeOut)
		{
			if(www.error == null)
			{
				if(www.assetBundle != null)
				{
					m_eBundleDownState = eBundleDownState.Complete;

					UnityEngine.Object ResObj = null;
					if(bundleData.m_eBundleFolderType == eBundleFolderType.UI)
						ResObj = www.assetBundle.LoadAsset(bundleData.m_strFileName, typeof(GameObject));
					else if(bundleData.m_eBundleFolderType == eBundleFolderType.Effect)
						ResObj = www.assetBundle.LoadAsset(bundleData.m_strFileName, typeof(Texture));
					else if(bundleData.m_eBundleFolderType == eBundleFolderType.Sound)
						ResObj = www.assetBundle.LoadAsset(bundleData.m_strFileName, typeof(AudioClip));
					else if(bundleData.m_eBundleFolderType == eBundleFolderType.Xml)
						ResObj = www.assetBundle.LoadAsset(bundleData.m_strFileName, typeof(TextAsset));

					if(ResObj != null)
					{
						AssetDataInfo dataInfo = new AssetDataInfo();
						dataInfo.m_Assetbundle = www.assetBundle;
						dataInfo.m_ResourceObj = ResObj;

						// When the name was already stored, the earlier object stays and this load
						// is reported as Fail.
						if(AddResourceData(bundleData.m_eBundleFolderType, bundleData.m_strFileName, dataInfo) == false)
							m_eBundleDownState = eBundleDownState.Fail;
					}
					else m_eBundleDownState = eBundleDownState.Fail;
				}
				else m_eBundleDownState = eBundleDownState.Fail;
			}
			else m_eBundleDownState = eBundleDownState.Fail;
		}

		bundleData.m_eBundleDownState = m_eBundleDownState;

		if(m_eBundleDownState == eBundleDownState.Complete)
		{
			bundleData.m_fPercent = www.progress;
			bundleData.m_TargetObj.SendMessage(bundleData.m_strCallBackName, bundleData, SendMessageOptions.DontRequireReceiver);
		}
		else if(m_eBundleDownState == eBundleDownState.TimeOut)
			bundleData.m_TargetObj.SendMessage(bundleData.m_strCallBackName, bundleData, SendMessageOptions.DontRequireReceiver);
		else if(m_eBundleDownState == eBundleDownState.Fail)
			bundleData.m_TargetObj.SendMessage(bundleData.m_strCallBackName, bundleData, SendMessageOptions.DontRequireReceiver);

		// 사운드는 unload 할 수 없기 때문에 처리하지 않는다.

		if(m_eUseAssetBundle == eBundleDownLocation.UseBundleNetDown)
		{
		}
		else
		{
			// 다운로드 해서 저장해 놓은 경우. 
			if(bundleData.m_eBundleFolderType != eBundleFolderType.Sound)
				www.assetBundle.Unload(false);
		}
		// In network mode the bundle is left loaded, because the dictionary still refers to it
		// until DestroyResource. In the other modes non-Sound bundles are unloaded with false,
		// which keeps objects that were already loaded from them.
		www.Dispose();
		www = null;
	}



	/// <summary>
	/// Builds the address for one file. In network mode with FirstDownload 0 it is
	/// "{domain}/init/Android/{scene}/{folder}/{file in lower case}.android", so the file "Main"
	/// becomes "main.android".
	/// </summary>
	public string GetPathName(eBundleSceneType eSceneType, eBundleFolderType eFolderType, string strFileName)
	{
		string allPathName = null;

		string sceneName = eSceneType.ToString();
		string folderName = eFolderType.ToString();

		string platformName = null;
		string extensionName = null;
		string version = null;


		platformName = "Android";
		extensionName = "android";
		version = currentVersion;

		switch(m_eUseAssetBundle)
		{
		case	eBundleDownLocation.NonUseBundleDown:
			// Editor project paths. UI and Effect use .prefab, Xml uses .xml and Sound is checked
			// on disk.
			platformName = "Mobile";
			switch(eFolderType)
			{
			case	eBundleFolderType.UI :
			case	eBundleFolderType.Effect :
				allPathName = string.Format("Assets/ResourcesBundle/{0}/{1}/{2}/{3}.prefab", platformName, sceneName, folderName, strFileName);
				break;
				
			case	eBundleFolderType.Xml :
				allPathName = string.Format("Assets/ResourcesBundle/{0}/{1}/{2}/{3}.xml", platformName, sceneName, folderName, strFileName);
				break;
				
			// Tries .wav, .ogg and .mp3 in that order and takes the first file that exists. When
			// none exists it keeps the .wav path. File.Exists resolves these relative paths
			// against the working directory.
			case	eBundleFolderType.Sound :
				string strSoundPath = string.Format("Assets/ResourcesBundle/{0}/{1}/{2}/", platformName, sceneName, folderName);
				string[] strArr = new string[]{strSoundPath + strFileName + ".wav", strSoundPath + strFileName + ".ogg", strSoundPath + strFileName + ".mp3"};
				allPathName = strArr[0];
				// Bgm 의 확장자에 따른 Resource.Load() 가 가능하게.
				for(int iCnt = 0; iCnt < strArr.Length; iCnt ++)
				{
					if(System.IO.File.Exists(strArr[iCnt]))
					{
						allPathName = strArr[iCnt];
						break;
					}
				}
				break;
			}
			break;

		case	eBundleDownLocation.UseBundleFolderDown:
			// File URI under Application.dataPath, with the file name in lower case and the
			// "android" extension.
			allPathName = string.Format("File://{0}/AssetBundles/{1}/{2}/{3}/{4}.{5}",
			                          Application.dataPath, platformName, sceneName, folderName, strFileName.ToLower(), extensionName);
			break;

		case	eBundleDownLocation.UseBundleNetDown:
			// Depends on m_iFirstDownload having been set by Xml_InfoLoad; before that it is 0 and
			// the init path is used.
			if(m_iFirstDownload == 0)
				allPathName = string.Format("{0}/init/{1}/{2}/{3}/{4}.{5}",
				                          m_strDomainPath, platformName, sceneName, folderName, strFileName.ToLower(), extensionName);
			else
				allPathName = string.Format("{0}/update/{1}/{2}/{3}/{4}.{5}",
				                          m_strDomainPath, platformName, sceneName, folderName, strFileName.ToLower(), extensionName);
			break;
		}

		// Every call also stores updateVersion under "Version", which LoadUpdateFiles later reads
		// back as currentVersion.
		PlayerPrefs.SetString("Version", updateVersion);

		return allPathName;
	}

	/// <summary>
	/// For each file that the scene's table lists and that is stored, it unloads the bundle with
	/// false, clears the object and removes the entry. Because entries are keyed only by folder and
	/// name, an entry stored by another scene under the same key is removed as well.
	/// </summary>
	public void DestroyResource(eBundleSceneType eSceneType)
	{
		CXmlElementInfo info = XmlTableDataMgr._Inst.GetXmlElementInfo(eSceneType);

		if(info != null)
		{
			foreach(var data in info.m_DicFolderResource)
			{
				List < CXmlTableInfo > info1 = data.Value;
				for(int iCntIndex = 0; iCntIndex < info1.Count; iCntIndex ++)
				{
					CXmlTableInfo info2 = info1[iCntIndex];
					if(m_DicResourceData.ContainsKey(info2.m_eBundleFolderType))
						if(m_DicResourceData[info2.m_eBundleFolderType].ContainsKey(info2.m_strFileName))
					{
						UnityEngine.AssetBundle bundle;
						bundle = m_DicResourceData[info2.m_eBundleFolderType][info2.m_strFileName].m_Assetbundle;

						if(bundle != null)
						{
							bundle.Unload(false);
						}

						m_DicResourceData[info2.m_eBundleFolderType][info2.m_strFileName].m_ResourceObj = null;
						m_DicResourceData[info2.m_eBundleFolderType].Remove(info2.m_strFileName);

						switch(info2.m_eBundleFolderType)
						{
						case eBundleFolderType.UI :
							break;
							
						case eBundleFolderType.Effect :
							break;
							
						case eBundleFolderType.Xml :
							break;
						}
					}
				}
			}
		}

		// Runs a collection first so that objects which were only referenced by the removed
		// entries can be freed by UnloadUnusedAssets.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}
}
