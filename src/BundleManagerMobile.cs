using UnityEngine;

public class BundleManagerMobile
{
    public BundleManagerMobile()
    {
    }

    // 설정값 
    private static string m_strSaveBundleFolder = "AssetBundles";            // 저장 되는 Bundle 파일 폴더
    /// <summary>
    /// Both folder paths are relative and use forward slashes.
    /// </summary>
    private static string m_strSrcDataFolder = "ResourcesBundle/Mobile";         // 패킹될 파일 폴더
}
