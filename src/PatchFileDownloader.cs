using UnityEngine;
using System.Collections;
using static Foundation;
//补丁组件下载器
public class PatchFileDownloader : IGComponent,INetModule {
	private WWW   www;
	private int	  progress;
	private EErrorCode error;
	public PatchFileDownloader(){
	}
	
	public EComponentType Type() {
		return EComponentType.ECOMPONENT_TYPE_DOWNLOADER;
	}	
	public bool IsError() {
		return error != EErrorCode.EERROR_CODE_OK;
	}
	
	public EErrorCode GetError() {
		return error;
	}

	public IEnumerator Enable( Dispatcher disp ) {	
		www = new WWW(disp.mPatchFileURL);
		yield return null;
	}

	public IEnumerator WaitingForDownloadComplete(Dispatcher disp){
		
		while(!www.isDone) {
			// Progress is kept in thousandths, so 0.45 becomes 450.
			progress = System.Convert.ToInt32( www.progress * 1000 );
			yield return null;
		}

		// On error the bytes are not stored and only the error code is set.
		if (null != www.error) {
            error = EErrorCode.EERROR_CODE_DOWNLOADER_FAILED;
			yield break;
		}

		yield return null;
        //保存内容
        disp.mPatchFileCtx = ( byte[] )www.bytes.Clone();
	}
	public void Disable() {
		//释放WWW
		www.Dispose();
		www = null;
	}	
	public void Monitor(Dispatcher disp, IMonitor notify) {
		// Status is reported only between Enable and Disable, while the request exists.
		if(www != null) {
			notify.NotifyStatus(Type(), error, progress);
		}
	}
}
