/*
 * When a collider whose root object is tagged Player enters, asks GameManager, if present, to load
 * the timer.
 */
using UnityEngine;

public class LoadTime : MonoBehaviour
{
	public static LoadTime myScript;	
	void Awake () 
	{
        myScript = this;
    }	
	public void OnTriggerEnter (Collider Obj)
	{
		if(Obj.transform.root.CompareTag("Player")) 
		{
            Debug.LogError("Add Timer ");
            if (GameManager.myScript)
            {
                GameManager.myScript.LoadTimer();
            }
		}
	}
}
