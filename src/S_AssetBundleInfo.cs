using UnityEngine;

/// <summary>
/// The loaded bundles of one clothing item: ab_0 the front layer, ab_1 the back layer (null when
/// not loaded).
/// </summary>
public struct S_AssetBundleInfo
{
    public AssetBundle ab_0;
    public AssetBundle ab_1;
}
