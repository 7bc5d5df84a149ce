/*
 * Declares a class whose only member is an empty constructor.
 */
using UnityEngine;
using System.Security.Cryptography;

public class BuildAssetBundles
{
    public BuildAssetBundles()
    {
    }
}
