/*
 * Runs a patch update as a coroutine. StartUpdate builds the patch URL, starts the downloader
 * apart from the other stages and waits for it. It then runs the comparator, parser, executor and
 * a finish notifier one after another, throwing if any of them reports an error. While a stage
 * runs, Update lets it report status to the monitor every frame. Dispose must follow StartUpdate,
 * since it uses the downloader and list that StartUpdate sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static Foundation;
//补丁分发器
public class Dispatcher : MonoBehaviour {
	//监听器
	private IMonitor mMonitor;
	//正在进行的任务
	private IGComponent mDoingComponent;
	//组件
	private List<IGComponent> mComponents;
	//下载组件,主要目的是因为它有特殊性，父类需要掌控
	private IGComponent mDownLoadComponent;

	//补丁文件URL(包含版本号、OS类型)
	public string	mPatchFileURL = string.Empty;
	/// <summary>
	/// Stored in lowercase, and the MD5 comparator checks the computed hash against it.
	/// </summary>
	public string   mPatchFileCheckSum = string.Empty;
    
    /// <summary>
    /// Filled by the downloader from the response bytes and read by the comparator.
    /// </summary>
    public byte[] mPatchFileCtx;
    public PatchFileFormat mPatchFileFormat;
    public long mContentFilePos;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Nothing is reported before StartUpdate or after it finishes, since mDoingComponent is
		// null then.
		if(mMonitor == null || mDoingComponent == null)	{
			return;
		}

		mDoingComponent.Monitor(this,mMonitor);
	}	
	//启动补丁文件更新系统
	public IEnumerator StartUpdate(string version, string url, string checksum, IGComponent downloader, IGComponent comparator, IGComponent parser, IGComponent executor, IMonitor monitor){
		// If any stage or the monitor is missing, the coroutine ends without starting anything.
		if(downloader == null || comparator == null || parser == null || executor == null || monitor == null ){
			yield break;
		}
		mMonitor = monitor;
        mPatchFileURL = string.Format("http://{0}/asset/android/{1}-android.{2}", url, version, "patch");
		
		DebugLogManager.Log("下载地址:" + mPatchFileURL);
		mPatchFileCheckSum = checksum.ToLower();

		//初始化补丁文件组件
		mComponents = new List<IGComponent>();

		mComponents.Add(comparator);
		mComponents.Add(parser);
		mComponents.Add(executor);
		mComponents.Add(new PatchFileFinishNotifier());
		//启动、推进补丁文件升级任务，下载组件不属于component组队分工，这么设计是因为下载需要使用并发实现
		StartCoroutine(downloader.Enable( this ));
		mDoingComponent = downloader;
		mDownLoadComponent = downloader;
		yield return StartCoroutine (((INetModule)downloader).WaitingForDownloadComplete (this));
		for(int i = 0; i < mComponents.Count; ++ i){
			mDoingComponent= mComponents[i];
			yield return StartCoroutine(mComponents[i].Enable( this ));
			// The downloader's error is not checked here. After a failed first download
			// mPatchFileCtx is still null, which the comparator reports. A failed stage is never
			// disabled, because the exception ends the coroutine.
			if(mComponents[i].IsError()){
				DebugLogManager.LogError("更新发生错误" + mComponents[i].GetError().ToString());
				throw new UnityException("更新发生错误" + mComponents[i].GetError().ToString());
			}
			mComponents[i].Disable();
		}
		mDoingComponent = null;
	}
	
	public void Dispose(){
		//释放监听器
		mMonitor = null;
		mDoingComponent = null;
		
		//释放组件列表
		mDownLoadComponent.Disable();
		mDownLoadComponent = null;
		
		mComponents.Clear();

        //补丁文件内容缓存
        mPatchFileCtx = null;

		//释放资源
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}
