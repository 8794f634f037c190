/*
 * Thin wrappers over UnityEngine.Random, seeded from the system tick count.
 */
using System;
using LitJson;
using UnityEngine;
public class Randomy
{
    public static void Seed()
    {
        UnityEngine.Random.seed = System.Environment.TickCount;
    }
    /// <summary>
    /// Integer ranges exclude max, so RandomInt(0,3) returns 0, 1 or 2; the float version includes
    /// max.
    /// </summary>
    public static int RandomInt(int min,int max)
    {
        return UnityEngine.Random.Range(min,max);
    }
    public static uint RandomUInt(uint min,uint max)
    {
        return (uint)UnityEngine.Random.Range((int)min,(int)max);
    }
    public static float RandomFloat(float min,float max)
    {
        return UnityEngine.Random.Range(min,max);
    }
}
