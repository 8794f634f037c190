/*
 * Final patch step that does no work of its own. Enable waits one frame, IsError is always false,
 * and Monitor sends an OK status with a count of 0 when it is given a listener.
 */
using System;
using System.Collections;
using static Foundation;

public class PatchFileFinishNotifier: IGComponent
{
	public PatchFileFinishNotifier()
	{
	}
	
	public EComponentType Type()
	{
		return EComponentType.ECOMPONENT_TYPE_FINISH;
	}
	
	public IEnumerator Enable(Dispatcher disp)
	{
		yield return null;
	}
	
	public bool IsError()
	{
		return false;
	}
	
	public EErrorCode GetError()
	{
		return EErrorCode.EERROR_CODE_OK;
	}
	
	public void Disable()
	{
	}
	
	public void Monitor(Dispatcher disp, IMonitor notify)
	{
		if (null != notify)
		{
			notify.NotifyStatus(Type(), EErrorCode.EERROR_CODE_OK, 0);
		}
	}
}
