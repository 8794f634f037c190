/*
 * Holds an int as the value plus an offset and subtracts the offset on read: SetValue(10) with
 * offset 37 stores 47, and GetValue returns 10.
 */
using UnityEngine;

public class CodeInt
{
    private int intRandom;
    private int intCodeValue;

    public CodeInt()
    {

    }

    public void SetValue(int intValue)
    {
        intRandom = Random.Range(1, 100);
        intCodeValue = intValue + intRandom;
    }

    public void SetValue(int intValue, int random)
    {
        intRandom = random;
        intCodeValue = intValue + intRandom;
    }

    public int GetValue()
    {
        return intCodeValue - intRandom;
    }
}
