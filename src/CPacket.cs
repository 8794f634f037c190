/*
 * Builds and reads a flat binary message body. For sending, Init_Send sizes the buffer once, the
 * Write methods append at m_nDataLength, and GetByteStream copies out just the written bytes. For
 * receiving, Init_Receive wraps a buffer and the Read methods consume it in order by advancing
 * m_nCurPos. A Read returns false, with the out value left at its default, when fewer bytes remain
 * than the field needs. Numbers use BitConverter's machine byte order, and a string is a 2-byte
 * length followed by its UTF-8 bytes.
 */
using UnityEngine;
using System;
using System.Text;

public class CPacket
{
    private byte[] m_Data;
    /// <summary>
    /// For a send packet this is also the next write position; for a received packet it marks the
    /// end of readable data.
    /// </summary>
    private int m_nDataLength;                 //消息体总长度
    /// <summary>
    /// Read position: only the Read methods move it, and a send packet never uses it.
    /// </summary>
    private int m_nCurPos;

    public CPacket()
    {
    }
    
    public void Init_Receive(byte[] data)
    {
        // The caller's array is kept by reference, so later changes the caller makes to it are
        // seen by the reads.
        m_Data = data;

        m_nCurPos = 0;
        m_nDataLength = m_Data.Length;
    }

    public void Init_Send(uint nPacketSize)
    {
        m_Data = new byte[nPacketSize];

        m_nCurPos = 0;
        m_nDataLength = 0;
    }

    // 向消息体添加字节数据
    public void WriteByte(byte data)
    {
        byte[] tmp = new byte[1];
        tmp[0] = data;
        tmp.CopyTo(m_Data,m_nDataLength);
        m_nDataLength++;
    } 
      
    // 向消息体添加Int字段
    public void WriteInt(int data)
    {
        byte[] tmp = new byte[4];
        // The 4-byte array allocated above is replaced by BitConverter's own result, whose bytes
        // are in the machine's byte order.
        tmp = System.BitConverter.GetBytes(data);
        tmp.CopyTo(m_Data,m_nDataLength);
        m_nDataLength += 4;
    } 

    // 向消息体添加UShort字段
    public void WriteUShort(UInt16 data)
    {
        byte[] tmp = new byte[2];
        tmp = System.BitConverter.GetBytes(data);
        tmp.CopyTo(m_Data, m_nDataLength);
        m_nDataLength += 2;
    } 

    // 向消息体添加Uint字段
    public void WriteUInt(UInt32 data)
    {
        byte[] tmp = new byte[4];
        tmp = System.BitConverter.GetBytes(data);
        tmp.CopyTo(m_Data, m_nDataLength);
        m_nDataLength += 4;
    } 
    
    // 向消息体添加long字段
    public void WriteLong(long data)
    {
        byte[] tmp = new byte[8];
        tmp = System.BitConverter.GetBytes(data);
        tmp.CopyTo(m_Data, m_nDataLength);
        m_nDataLength += 8;
    } 

    // 向消息体添加float字段
    public void WriteFloat(float data)
    {
        byte[] tmp = new byte[4];
        tmp = System.BitConverter.GetBytes(data);
        tmp.CopyTo(m_Data, m_nDataLength);
        m_nDataLength += 4;
    }  

    // 向消息体添加string字段
    public void WriteString(string strData)
    {
        // The length prefix is the UTF-8 byte count, not the character count. For example, "ab中"
        // encodes to 5 bytes (1+1+3), so the prefix 5 and those 5 bytes take 7 bytes in all.
        byte[] tmp = Encoding.UTF8.GetBytes(strData);
        UInt16 len = (UInt16)tmp.Length;
        
        WriteUShort(len);

        tmp.CopyTo(m_Data, m_nDataLength);
        m_nDataLength += len;
    }


    // 读取消息体中的byte型字段
    public bool ReadByte(out byte data)
    {
        data = 0;
        if (m_nCurPos + 1 > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadByte error"));
            return false;
        }

        data = m_Data[m_nCurPos];
        m_nCurPos ++;
        return true;
    }

    // 读取消息体中的int型字段
    public bool ReadInt(out int data)
    {
        data = 0;
        // The bounds check fails instead of throwing. At position 9 of a 10-byte body, ReadInt
        // would need up to 13, so it returns false.
        if (m_nCurPos + 4 > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadInt error"));
            return false;
        }

        data = System.BitConverter.ToInt32(m_Data, m_nCurPos);
        m_nCurPos += 4;
        return true;
    }

    // 读取消息体中的Ushort型字段
    public bool ReadUShort(out UInt16 data)
    {
        data = 0;
        if (m_nCurPos + 2 > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadUShort error"));
            return false;
        }
        
        data = System.BitConverter.ToUInt16(m_Data, m_nCurPos);
        m_nCurPos += 2;
        return true;
    }
    
    // 读取消息体中的uint型字段
    public bool ReadUInt(out UInt32 data)
    {
        data = 0;
        if (m_nCurPos + 4 > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadUInt error"));
            return false;
        }
        
        data = System.BitConverter.ToUInt32(m_Data, m_nCurPos);
        m_nCurPos += 4;
        return true;
    }
    
    // 读取消息体中的long型字段
    public bool ReadLong(out long data)
    {
        data = 0;
        if (m_nCurPos + 8 > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadLong error"));
            return false;
        }
        
        data = System.BitConverter.ToInt64(m_Data, m_nCurPos);
        m_nCurPos += 8;
        return true;
    }
    
    // 读取消息体中的float型字段
    public bool ReadFloat(out float data)
    {
        data = 0;
        if (m_nCurPos + 4 > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadFloat error"));
            return false;
        }
        
        data = System.BitConverter.ToSingle(m_Data, m_nCurPos);
        m_nCurPos += 4;
        return true;
    }
             
    // 读取消息体中的string型字段
    public bool ReadString(out string data)
    {
        data = string.Empty;
        
        UInt16 len = 0;
        // A successful prefix read has already moved the position by 2, so a failure in the next
        // check leaves m_nCurPos just past the prefix.
        if(false == ReadUShort(out len))
        {
            Console.WriteLine(string.Format("ReadString error 1"));
            return false;
        }
        
        if (m_nCurPos + len > m_nDataLength)
        {
            Console.WriteLine(string.Format("ReadString error 2"));
            return false;
        }
        
        byte[] tmp = new byte[len];
        Buffer.BlockCopy(m_Data, m_nCurPos, tmp, 0, tmp.Length);

        data = Encoding.UTF8.GetString(tmp);
        m_nCurPos += len;
        return true;
    }     

    public byte[] GetByteStream()
    {
        // Returns a fresh array holding only the written bytes, so the unused tail of the
        // Init_Send buffer is left out. For example, Init_Send(1024) followed by one WriteInt
        // gives a 4-byte result.
        byte[] tmp = new byte[m_nDataLength];
        Buffer.BlockCopy(m_Data, 0, tmp, 0, m_nDataLength);
        return tmp;
    }
}
