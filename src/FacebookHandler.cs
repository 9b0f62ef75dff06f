using UnityEngine;

/// <summary>
/// Shares the game's store link with a line of text.
/// </summary>
public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	public string shareLink = "https://play.google.com/store/apps/details?id=com.example.bikeracing";
	public string shareText = "Ride with me in this bike racing game!";

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Share()
	{
		SocialShare.Share(shareLink, shareText);
	}
}
