/*
 * Enables debug logging at start, then shows each frame's rate on this object's UILabel.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

    void Start()
    {
        DebugLogManager.EnableLog = true;
    }

    void Update()
    {
        // One over deltaTime, formatted with no decimals; a deltaTime of 0.02 shows FPS:50.
        string strInfo = string.Format("FPS:{0:f0}", 1f / Time.deltaTime);
        this.GetComponent<UILabel>().text = strInfo;
    }
}
