using UnityEngine;

/// <summary>
/// The update scene's window: asks the resource version, runs the patch update when the server
/// names a newer one, then goes on to the loading scene.
/// </summary>
public class DownLoadWindow : MonoBehaviour {
    public UILabel InfoLab;          //进度文字
    public UISprite ProgressSpr;     //进度条
    static DownLoadWindow pInit = null;
    int mResVersion = 0;

    void Awake() {
        pInit = this;
    }

    public static DownLoadWindow GetInit()
    {
        return pInit;
    }

    void Start() {
        AskResInfo();
    }

    /// <summary>
    /// Sends the local resource version (CSAskGameVersion 1888 -> 6001).
    /// </summary>
    public void AskResInfo() {
        Singleton<UnityHttpHelper>.InStance().Initialize(ServerInfo.GetInit().m_strServer, ServerInfo.GetInit().m_strKeys);
        mResVersion = PlayerPrefs.GetInt(ServerInfo.GetInit().m_KeyVal);
        CSAskGameVersion info = new CSAskGameVersion();
        info.resource = mResVersion;
        info.version = ServerInfo.GetInit().m_strVersion;
        SetInfo("检查更新...", 0);
        Singleton<UnityHttpHelper>.InStance().Post(info, 5000, resp => {
            int nResult = (int)resp["result"];
            if (nResult != 2)
            {
                Debug.Log("版本检查失败：" + nResult);
                SetInfo("版本检查失败：" + nResult, 0);
                return;
            }
            int ver = int.Parse(resp["ver"].ToString());
            if (ver <= mResVersion)
            {
                UpdateComplete();
                return;
            }
            mResVersion = ver;
            Dispatcher disp = UpdateManager.CreateUpdateDispatcher();
            StartCoroutine(disp.StartUpdate(resp["ver"].ToString(), ServerInfo.GetInit().m_ResServer, resp["sum"].ToString(),
                new PatchFileDownloader(), new MD5MemoryComparator(), new PatchFileParser(), new PatchFileExecutor(), new UpdateMonitor()));
        });
    }

    public void SetInfo(string text, int percent) {
        InfoLab.text = text;
        ProgressSpr.fillAmount = percent / 100f;
    }

    /// <summary>
    /// Stores the resource version and goes on to the loading scene.
    /// </summary>
    public void UpdateComplete() {
        CommonData.bIsUpdate = true;
        PlayerPrefs.SetInt(ServerInfo.GetInit().m_KeyVal, mResVersion);
        PlayerPrefs.Save();
        Application.LoadLevel(2);
    }
}
