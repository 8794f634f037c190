/*
 * Maps each EGameActionDefine value to a multicast delegate in a fixed 31-slot array. Start must
 * allocate the array before any registration, and every handler on an event runs when it fires.
 */
using UnityEngine;
using CurCoreModular;
public class GameEventDispatcher : Singleton<GameEventDispatcher> {

    public delegate void EventProtoType(int param, int val); 
    private EventProtoType[] funEventDelegates;

    public void RegisterEvent(EGameActionDefine ev, EventProtoType fun)
    {
        funEventDelegates[(int)ev] += fun;
    }

    public void UnRegisterEvent(EGameActionDefine ev, EventProtoType fun)
    {
        funEventDelegates[(int)ev] -= fun;
    }

    public void OnActiveEvent(EGameActionDefine ev, int param, int val)
    {
        if (funEventDelegates[(int)ev] == null)
            return;
        funEventDelegates[(int)ev](param, val);
    }

    public void Start()
    {
        funEventDelegates = new EventProtoType[31];
    }

    public void Clear()
    {
        // Replacing the array drops every subscription, so listeners must register again after a
        // Clear.
        funEventDelegates = new EventProtoType[31];
    }
}
