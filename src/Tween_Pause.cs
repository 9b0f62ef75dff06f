/*
 * Stores its instance in the static myScript field on Awake and does nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Pause : MonoBehaviour {

	public static Tween_Pause myScript;

	// Use this for initialization
	void Awake () {

		myScript = this;

	}
	void Start () {
		
	}
	
	void Update () {
		
	}

}
