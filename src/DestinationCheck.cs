/*
 * When a Player-tagged collider enters this trigger, it marks the level complete on the shared
 * game manager, sets the mission text and starts the completion sequence.
 */
using UnityEngine;

public class DestinationCheck : MonoBehaviour {

	void OnTriggerEnter(Collider _obj)
	{
		if(_obj.transform.tag == "Player")
		{
			// A level that has already failed or completed is left alone, so the sequence runs at
			// most once.
			if(GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail
			   || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
			{
			   return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
			GameManager.myScript.Text_MissionState.text = "Reched Destination";
			GameManager.myScript.LevelComplete_In();
			Debug.Log("----LC == Reched Destination");
		}
	}
}
