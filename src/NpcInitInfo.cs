using UnityEngine;

/// <summary>
/// A shopper's first direction (NpcMoveDir) and the points of its path.
/// </summary>
public class NpcInitInfo
{
    public int nInitDir;
    public Vector3 vStart;
    public Vector3 vEnd;
    public Vector3 vIn_0;
    public Vector3 vIn_1;
    public Vector3 vOut_0;
    public Vector3 vOut_1;
}
