/*
 * Pairs an AssetBundle reference with a resource object reference.
 */
using UnityEngine;

public class AssetDataInfo
{   // Bundle 관련
    public AssetBundle m_Assetbundle;
    public Object m_ResourceObj;
}
