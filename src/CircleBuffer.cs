/*
 * A fixed-size FIFO ring buffer with one lock around In and Out; In writes at nFront and Out reads
 * at nTail, each wrapping modulo the capacity. Init must be called before use.
 */
using UnityEngine;

public class CircleBuffer<T> where T : class
{
    private int nCapacity;
    private int nFront;
    private int nTail;
    private T[] pBuffer;
    private object oLock = new object();

    public bool Init(int capacity)
    {
        if (capacity <= 0)
            return false;

        nCapacity = capacity;
        pBuffer = new T[nCapacity];
        return true;
    }

    public bool In(T val)
    {
        lock (oLock)
        {
            if (IsFull())
            {
                Debug.Log("缓冲区已满");
                return false;
            }

            pBuffer[nFront] = val;
            nFront = (nFront + 1) % nCapacity;
            return true;
        }

    }

    public bool Out(ref T val)
    {
        lock(oLock)
        {
            if (IsEmpty())
                return false;

            val = pBuffer[nTail];
            nTail = (nTail + 1) % nCapacity;
            return true;
        }
    }

    public bool IsEmpty()
    {
        if (nTail == nFront)
            return true;
        return false;
    }

    public bool IsFull()
    {
        // One slot always stays empty so that full and empty differ: Init(4) holds 3 items, and
        // Init(1) reports full at once and stores nothing.
        if ((nFront + 1) % nCapacity == nTail)
            return true;
        return false;
    }
}
