/*
 * First patch step. It reads the dispatcher's patch bytes, which hold a 4-byte length, that many
 * bytes of serialized PatchFileFormat, and then the file contents. It stores the parsed
 * description and the content start position on the dispatcher for the executor. It then checks
 * each file's MD5 in list order, stopping at the first mismatch and recording a checksum error.
 */
using System;
using System.IO;
using System.Collections;

using static Foundation;


public class PatchFileParser: IGComponent
{
    private EErrorCode error;

	public PatchFileParser()
	{}
	
	public EComponentType Type()
	{
		return EComponentType.ECOMPONENT_TYPE_PATCHPARSER;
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
		
		// 开始解析资源
		MemoryStream ms = new MemoryStream(disp.mPatchFileCtx);
		BinaryReader br = new BinaryReader(ms);

        int length = br.ReadInt32();
        byte[] tmp = new byte[length];
        br.Read(tmp, 0, length);

        // The position right after the header is where the file contents begin; the executor adds
        // each file's offset to it.
        disp.mContentFilePos = br.BaseStream.Position;
		DebugLogManager.Log("数据所在偏移量:" + disp.mContentFilePos);

        disp.mPatchFileFormat = PatchFileFormat.DeSerialize(tmp);
        tmp = null;

		for(int i = 0; i<disp.mPatchFileFormat.files.Count; ++i)
		{
			tmp = new byte[disp.mPatchFileFormat.files[i].length];
			// Reads the files back to back in list order, so their bytes must be stored in that
			// same order.
			br.Read(tmp, 0, disp.mPatchFileFormat.files[i].length);

			string md5 =Utils.CalcMD5FromMemory(tmp);
			tmp = null;
			if(md5 !=  disp.mPatchFileFormat.files[i].md5)
			{
				DebugLogManager.LogError("文件" + disp.mPatchFileFormat.files[i].name + "的MD5不匹配, 应为:" + disp.mPatchFileFormat.files[i].md5 +" 实际为:" + md5);
				error = EErrorCode.EERROR_CODE_PARSER_FILE_CHECKSUM_FAILED;
				break;
			}

			DebugLogManager.Log("文件:" + disp.mPatchFileFormat.files[i].name + "MD5值校验成功 " + md5);
		}
		
		br.Close();
		ms.Close();
	}
	
	public void Disable()
	{}
	
	public void Monitor(Dispatcher disp, IMonitor notify)
	{
		notify.NotifyStatus(Type(), error, 0);
	}
}
