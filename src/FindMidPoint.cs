using UnityEngine;

public class FindMidPoint : MonoBehaviour {

		//get positions of two transforms
		public Transform mt_player;
		public Transform mt_enemy;
		public GameObject mprefab_Capsule;

		// Use this for initialization
		void Start () {
				// Averaging the two positions gives the midpoint, e.g. (0,0,0) and (10,0,4) give
				// (5,0,2).
				Vector3 pos = (mt_player.position + mt_enemy.position)*0.5f;
				Instantiate (mprefab_Capsule, pos, Quaternion.identity);
		}
}
