/*
 * MD5 helpers that return a lowercase hexadecimal digest, one for a byte array and one for a file
 * on disk.
 */
using UnityEngine;
using System;
using System.IO;
using static Foundation;
using System.Security.Cryptography;

public class Utils
{
	//-------------------------------------------------------------------
	public static string CalcMD5FromMemory(byte[] buffer)
	{
		try
		{
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] retVal = md5.ComputeHash(buffer);
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < retVal.Length; i++)
			{
				// "x2" writes each byte as two lowercase hex digits, so the 16-byte hash becomes a
				// 32-character string, the form compared with PatchFileInfo.md5.
				sb.Append(retVal[i].ToString("x2"));
			}
			return sb.ToString();
		}
		catch(Exception ex)
		{
			// Wraps any failure in a plain Exception that keeps only the original message.
			throw new Exception("GetMD5FromMemory() fail,error:" + ex.Message);
		}
	}

	//--------------------------------------------------------------------
	public static string CalcFileMD5(string path)
	{
		// FileMode.Open throws FileNotFoundException when the path does not exist.
		FileStream file = new FileStream(path, FileMode.Open);
		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] retVal = md5.ComputeHash(file);
		file.Close();
		
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < retVal.Length; i++)
		{
			sb.Append(retVal[i].ToString("x2"));
		}
		return sb.ToString();
	}
}
