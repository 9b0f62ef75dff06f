using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// The Loading scene's script: shows the loading screen for one frame, then loads SceneName.
/// </summary>
public class LoadingManager : MonoBehaviour
{
	/// <summary>
	/// Set by every caller just before it loads the Loading scene; static, so it survives that
	/// load.
	/// </summary>
	public static string SceneName;

	IEnumerator Start ()
	{
		yield return null;
		SceneManager.LoadScene (SceneName);
	}
}
