/*
 * Hides every object under this one that has an Animator as soon as the component starts, then
 * re-activates them all after lateTime seconds.
 */
using UnityEngine;

public class LateShowAnimator : MonoBehaviour {

    private Animator[] amtorList;
    public float lateTime=0.5f;
	
	void Start () {

        amtorList = gameObject.GetComponentsInChildren<Animator>();
        for (int i = 0; i < amtorList.Length; i++)
        {
            amtorList[i].gameObject.SetActive(false);
        }

        // The delayed show is scheduled only if at least one Animator was found.
        if (amtorList.Length > 0)
        {
            Invoke("ShowAnimator", lateTime);
        }
	}
	
	void ShowAnimator()
    {
        for (int i = 0; i < amtorList.Length; i++)
        {
            amtorList[i].gameObject.SetActive(true);
        }	
	}
}
