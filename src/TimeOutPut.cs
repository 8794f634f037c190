/*
 * Static stopwatch: Start records the current time, and End returns the milliseconds since then as
 * text. One shared start time serves every caller.
 */
using System;

public class TimeOutPut
{
    private static DateTime m_Time;

    public static void Start()
    {
        m_Time = DateTime.Now; 
    }
    public static string End()
    {
        double dt = (DateTime.Now - m_Time).TotalMilliseconds;
        return dt.ToString();
    }
}
