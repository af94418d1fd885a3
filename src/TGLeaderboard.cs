using UnityEngine;

/// <summary>
/// The player's game-service account (Social): signs in on start; avatar and name once signed in,
/// and the leaderboards.
/// </summary>
public class TGLeaderboard : MonoBehaviour
{
	void Start()
	{
		Social.localUser.Authenticate(success => Debug.Log("Leaderboard: " + (success ? "signed in as " + Social.localUser.userName : "not signed in")));
	}

	public Texture2D GetUserAvatar()
	{
		if (Social.localUser.authenticated)
		{
			return Social.localUser.image;
		}
		return null;
	}

	public string GetUserName()
	{
		if (Social.localUser.authenticated)
		{
			return Social.localUser.userName;
		}
		return null;
	}

	/// <summary>
	/// Signs in first when needed; shows nothing when sign-in fails.
	/// </summary>
	public void ShowLeaderboard()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			Social.localUser.Authenticate(success => { if (success) Social.ShowLeaderboardUI(); });
		}
	}
}
