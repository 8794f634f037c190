using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Loads a downloaded bundle "<name>.unity3d" from persistentDataPath and hands its main asset to
/// the callback once it has arrived.
/// </summary>
public class DownloadManager : MonoBehaviour
{
    private static DownloadManager pInit = null;

    public static DownloadManager GetInit()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("DownloadManager");
            pInit = obj.AddComponent<DownloadManager>();
        }
        return pInit;
    }

    /// <summary>
    /// A missing atlas is handed back as null.
    /// </summary>
    public void LoadAtlas(string strName, Action<UIAtlas> cb)
    {
        StartCoroutine(Load(strName, obj =>
        {
            GameObject go = obj as GameObject;
            cb(null != go ? go.GetComponent<UIAtlas>() : null);
        }));
    }

    /// <summary>
    /// A missing prefab is handed back as null.
    /// </summary>
    public void LoadGameObject(string strName, Action<GameObject> cb)
    {
        StartCoroutine(Load(strName, obj => cb(obj as GameObject)));
    }

    /// <summary>
    /// The callback runs only when the text arrives; its receivers read the text straight away.
    /// </summary>
    public void LoadTextAsset(string strName, Action<TextAsset> cb)
    {
        StartCoroutine(Load(strName, obj =>
        {
            TextAsset ta = obj as TextAsset;
            if (null != ta)
            {
                cb(ta);
            }
        }));
    }

    // Same file URL as ClothingGetRes.GetPath.
    private string GetPath(string strName)
    {
        string path;
        if (Application.platform == RuntimePlatform.WindowsEditor) {
            path = "file:///" + Application.persistentDataPath + "/" + strName + ".unity3d";
        } else {
            path = "file://" + Application.persistentDataPath + "/" + strName + ".unity3d";
        }
        return path;
    }

    private IEnumerator Load(string strName, Action<UnityEngine.Object> cb)
    {
        UnityEngine.Object asset = null;
        WWW www = new WWW(GetPath(strName));
        yield return www;
        if (null == www.error && null != www.assetBundle) {
            asset = www.assetBundle.mainAsset;
            // The asset stays loaded; the bundle is released so the same name can be loaded again.
            www.assetBundle.Unload(false);
        } else {
            DebugLogManager.Log("Load Error " + www.error);
        }
        cb(asset);
    }
}
