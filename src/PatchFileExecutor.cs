/*
 * Patch step that writes each file listed in the parsed patch description under
 * Application.persistentDataPath. It runs as a coroutine after the parser has stored the
 * description and the content offset on the dispatcher. It copies one file per frame out of the
 * shared patch bytes, and Monitor reports how many files it has written.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;

using static Foundation;

public class PatchFileExecutor: IGComponent
{
	private EErrorCode error;
	private int mExeFileCount;

	public PatchFileExecutor()
	{}
	
	public EComponentType Type()
	{
		return EComponentType.ECOMPONENT_TYPE_EXECUTOR;
	}

	public bool IsError()
	{
		return (EErrorCode.EERROR_CODE_OK == error) ? false : true;
	}
	
	public EErrorCode GetError()
	{
		return error;
	}
	
	public IEnumerator Enable(Dispatcher disp)
	{
		// 等待一帧
		yield return null;

		MemoryStream ms = new MemoryStream(disp.mPatchFileCtx);

		byte[] buffer = null;
		string datapath = string.Empty; 

		datapath = Application.persistentDataPath + "/";

		// The base folder is normalised and ends with a separator, so the prefix check below
		// cannot match a sibling folder such as "data2" next to "data".
		string basedir = Path.GetFullPath(datapath);
		if (!basedir.EndsWith(Path.DirectorySeparatorChar.ToString()))
		{
			basedir += Path.DirectorySeparatorChar;
		}
		
		for(int i = 0; i < disp.mPatchFileFormat.files.Count; ++i)
		{
			String dstfile = datapath + disp.mPatchFileFormat.files[i].name; 

			// Names that resolve outside the data folder, for example through "..", are logged and
			// skipped.
			if (!Path.GetFullPath(dstfile).StartsWith(basedir, StringComparison.Ordinal))
			{
				DebugLogManager.LogError("文件:" + disp.mPatchFileFormat.files[i].name + "目标路径不在数据目录内");
				continue;
			}
			
			buffer = new byte [disp.mPatchFileFormat.files[i].length];
			// Each file's bytes start at the content offset plus the file's own offset.
			ms.Seek(disp.mContentFilePos + disp.mPatchFileFormat.files[i].offset, SeekOrigin.Begin);
			ms.Read(buffer,0, disp.mPatchFileFormat.files[i].length);

			string md5 =Utils.CalcMD5FromMemory(buffer);
			// A checksum mismatch skips only this file, and the loop goes on to the rest.
			if(md5 !=  disp.mPatchFileFormat.files[i].md5)
			{
				DebugLogManager.LogError("文件:" + disp.mPatchFileFormat.files[i].name + "MD5值不匹配");
				continue;
			}

			if(File.Exists(dstfile))
			{
				File.Delete(dstfile);
			}
			
			FileStream fs = File.Open(dstfile, FileMode.Create);
			fs.Write(buffer,0, buffer.Length);
			fs.Flush();
			fs.Close();
			fs.Dispose();

			DebugLogManager.Log("执行更新" + i +"目标文件地址:" + dstfile);
          
			buffer = null;
			mExeFileCount++;
			// Yields after each written file so a large patch is spread over frames.
			yield return null;
		}
		ms.Close();
		ms.Dispose();
	}
	
	public void Disable()
	{}
	
	public void Monitor(Dispatcher disp, IMonitor notify)
	{
		notify.NotifyStatus(Type(), error, mExeFileCount);
	}
}
