/*
 * Keeps a static handle to the last awakened instance, so any code can show a full-screen or small
 * loading overlay through GetInit. It can optionally free unused assets first and hide the overlay
 * again after a set time.
 */
using UnityEngine;
using System.Collections;

public class SmallLoading : MonoBehaviour {
    public GameObject NetLoadingObj;     //用于ajax请求等待动画
    public GameObject FullLoadingObj;     //用于场景切换时全屏
    static SmallLoading pInit = null;

    void Awake() {
        // GetInit returns null until this Awake has run, so callers depend on this object already
        // being awake.
        pInit = this;
    }

    public static SmallLoading GetInit()
    {
        return pInit;
    }

    /// <summary>
    /// 读取中...
    /// </summary>
    /// <param name="liveTime">持续时长</param>
    /// <param name="isClear">清理内存</param>
    /// <param name="isFull">是否全屏读条</param>
    public void Open(float liveTime = 0, bool isClear = false, bool isFull = true) {
        if (isFull) {
            FullLoadingObj.SetActive(true);
        } else {
            NetLoadingObj.SetActive(true);
        }

        StartCoroutine(LoadingRun(liveTime, isClear));
    }

    public void Close() {
        NetLoadingObj.SetActive(false);
        FullLoadingObj.SetActive(false);

        StopCoroutine("LoadingRun");
    }

    IEnumerator LoadingRun(float liveTime, bool isClear) {
        if (isClear) {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        // A liveTime of 0.001 or less leaves the overlay up until Close is called from elsewhere.
        if (liveTime > 0.001f) {
            yield return new WaitForSeconds(liveTime);
            Close();
        }
    }

}
