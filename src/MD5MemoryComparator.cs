/*
 * Checks the downloaded patch content. Enable hashes the bytes held by the Dispatcher with MD5 and
 * compares the text with the expected checksum. It sets an error code when the content is missing
 * or the hashes differ. Monitor reports that code with zero progress.
 */
using UnityEngine;
using System.Collections;
using static Foundation;
//MD5比较器
public class MD5MemoryComparator : IGComponent{
	private EErrorCode	error;
	public MD5MemoryComparator(){
	}
	
	public EComponentType Type() {
		return EComponentType.ECOMPONENT_TYPE_COMPARATOR;
	}	
	public bool IsError() {
		return error != EErrorCode.EERROR_CODE_OK;
	}	
	public EErrorCode GetError() {
		return error;
	}	
	public IEnumerator Enable( Dispatcher disp ) {	
		if(disp.mPatchFileCtx == null)
		{	
			error = EErrorCode.EERROR_CODE_DOWNLOADER_FAILED;
			yield break;
		}
		string strCalcMD5 = Utils.CalcMD5FromMemory(disp.mPatchFileCtx);
		// The string comparison is exact and case-sensitive.
		if(strCalcMD5 != disp.mPatchFileCheckSum) {	
            error = EErrorCode.EERROR_CODE_COMPARATOR_PATCHFILE_CHECKSUM_FAILED;
			yield break;
		}
	}	
	public void Disable() {
	}	
	public void Monitor(Dispatcher disp, IMonitor notify)	{
		notify.NotifyStatus(Type(), error, 0);
	}
}
