using UnityEngine;

/// <summary>
/// Camera flight from v0 to v1.
/// </summary>
public class CameraLookAt
{
    public Vector3 v0;
    public Vector3 v1;
}
