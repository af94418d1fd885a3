// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (Unity is not here, nor a game
// service): nobody is signed in unless a test sets Social.testSignedInUser.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
	public static class Social
	{
		// Test hook: the account that Authenticate signs in (null: sign-in fails; clearing it signs out).
		public static IUserProfile testSignedInUser;
		public static int leaderboardUIShown;
		static readonly LocalUser s_LocalUser = new LocalUser();

		public static ILocalUser localUser { get { return s_LocalUser; } }

		public static void ShowLeaderboardUI()
		{
			leaderboardUIShown++;
			Console.WriteLine("[Social] ShowLeaderboardUI" + (s_LocalUser.authenticated ? " for " + s_LocalUser.userName : " (not signed in)"));
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class UserProfile : IUserProfile
	{
		public string userName { get; }
		public Texture2D image { get; }

		public UserProfile(string userName, Texture2D image) { this.userName = userName; this.image = image; }
	}

	public class LocalUser : ILocalUser
	{
		IUserProfile m_User;

		public bool authenticated { get { return m_User != null && ReferenceEquals(m_User, Social.testSignedInUser); } }
		public string userName { get { return authenticated ? m_User.userName : ""; } }
		public Texture2D image { get { return authenticated ? m_User.image : null; } }

		public void Authenticate(Action<bool> callback)
		{
			m_User = Social.testSignedInUser;
			Console.WriteLine("[Social] Authenticate: " + (m_User != null ? "signed in as " + m_User.userName : "no account, not signed in"));
			if (callback != null) callback(m_User != null);
		}
	}
}
