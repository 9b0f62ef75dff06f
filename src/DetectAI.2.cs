using UnityEngine;

public class DetectAI : MonoBehaviour {

	private bool mb_aiPresent = true;

	/// <summary>
	/// The flag is inverted: it reads false while an AI_Vehicle is inside the trigger and true when
	/// the zone is clear.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.transform.tag == "AI_Vehicle") {
						mb_aiPresent = false;
				}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.transform.tag == "AI_Vehicle") {
						mb_aiPresent = true;
				}
	}

	public bool AiPresentCheck()
	{
		return mb_aiPresent;
	}
	
}
