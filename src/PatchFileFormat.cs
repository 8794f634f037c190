/*
 * Describes a patch as a version string and a list of entries, each giving a file's name, byte
 * offset, length and MD5 hex string. Serialize and DeSerialize convert it to and from
 * BinaryFormatter bytes. A binder limits deserialization to this class, its entry class, and lists
 * or arrays of entries.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


using static Foundation;

[Serializable]
public class PatchFileFormat
{
	[Serializable]
	public class PatchFileInfo
	{
        public string name = string.Empty;
		/// <summary>
		/// Counted from the start of the content region, which the parser records, not from the
		/// start of the patch file.
		/// </summary>
		public int offset = 0;
		public int length = 0;
		public string md5 = string.Empty;
	}

	// 只允许补丁描述相关的类型被反序列化
	private sealed class PatchFileBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// An unknown name makes Type.GetType return null, which matches none of the allowed
			// types, so it throws like any other unlisted type.
			Type type = Type.GetType(typeName + ", " + assemblyName);
			if (type == typeof(PatchFileFormat)
				|| type == typeof(PatchFileInfo)
				|| type == typeof(List<PatchFileInfo>)
				|| type == typeof(PatchFileInfo[]))
			{
				return type;
			}
			throw new SerializationException("不允许的类型:" + typeName);
		}
	}

	public string version;
	public List<PatchFileInfo> files = new List<PatchFileInfo>();
	
	//----------------------------------------------------------------------
	public static byte[] Serialize(PatchFileFormat format)
	{
		// 序列化成二进制
		MemoryStream ms = new MemoryStream();
		BinaryFormatter bf = new BinaryFormatter();
		bf.Serialize(ms, format);
		
		byte[] buffer = ms.ToArray();
		return buffer;
	}
	
	//----------------------------------------------------------------------
	public static PatchFileFormat DeSerialize(byte[] bytes)
	{
		// 二进制反序列化成对象
	    PatchFileFormat format;
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PatchFileBinder();
		format = (PatchFileFormat)bf.Deserialize(new MemoryStream(bytes));
		return format;
	}	
}
