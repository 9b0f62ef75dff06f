using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Near-miss popup: each call clones the Text_Clone object beside it, at local x (negative for the
/// left side, positive for the right), and floats the copy up for a second before removing it.
/// </summary>
public class Text_Up : MonoBehaviour {

	public static Text_Up myScript;

	// An inactive Text on the HUD canvas, used only as the pattern for the clones.
	public GameObject Text_Clone;
	public float RiseHeight = 100;
	public float RiseTime = 1;

	void Awake () {
		myScript = this;
	}

	public void TextUpClone (string _text, int _x) {
		GameObject Clone = Instantiate (Text_Clone, Text_Clone.transform.position, Text_Clone.transform.rotation);
		Clone.transform.parent = Text_Clone.transform.parent;
		Clone.transform.localPosition = new Vector3 (_x, Text_Clone.transform.localPosition.y, Text_Clone.transform.localPosition.z);
		Clone.transform.localScale = Text_Clone.transform.localScale;
		Clone.GetComponent<Text> ().text = _text;
		Clone.SetActive (true);
		iTween.MoveTo (Clone, iTween.Hash ("y", Text_Clone.transform.localPosition.y + RiseHeight, "time", RiseTime, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		StartCoroutine (RemoveClone (Clone));
	}

	IEnumerator RemoveClone (GameObject Clone) {
		yield return new WaitForSeconds (RiseTime);
		Destroy (Clone);
	}
}
