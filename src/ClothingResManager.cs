using System.Collections.Generic;

/// <summary>
/// Keeps the clothing bundles loaded by ClothingGetRes per item id, so a second load of the same
/// item reuses them.
/// </summary>
public class ClothingResManager
{
    private Dictionary<int, S_AssetBundleInfo> m_Infos = new Dictionary<int, S_AssetBundleInfo>();

    private static ClothingResManager pInit = null;

    public static ClothingResManager GetInit()
    {
        if (pInit == null)
        {
            pInit = new ClothingResManager();
        }
        return pInit;
    }

    /// <summary>
    /// An item not loaded before gives an empty record.
    /// </summary>
    public S_AssetBundleInfo GetAssetBundleInfo(int nID)
    {
        S_AssetBundleInfo info;
        m_Infos.TryGetValue(nID, out info);
        return info;
    }

    public void AddAssetBundleInfo(int nID, S_AssetBundleInfo info)
    {
        m_Infos[nID] = info;
    }

    /// <summary>
    /// Unloads every kept bundle (with its loaded objects when bUnloadAllLoadedObjects is true) and
    /// forgets them.
    /// </summary>
    public void ClearAllAssetBundle(bool bUnloadAllLoadedObjects)
    {
        foreach (S_AssetBundleInfo info in m_Infos.Values)
        {
            if (null != info.ab_0)
            {
                info.ab_0.Unload(bUnloadAllLoadedObjects);
            }
            if (null != info.ab_1)
            {
                info.ab_1.Unload(bUnloadAllLoadedObjects);
            }
        }
        m_Infos.Clear();
    }
}
