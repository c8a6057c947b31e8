// Stand-in for the Google Play Games plugin and its service: the local user signs in at the next
// frame with no account checked, and the service's own leaderboard and achievements screens are
// each a printed line.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform))
			{
				Social.Active = new PlayGamesPlatform();
			}
		}

		public void Authenticate(Action<bool> callback)
		{
			Engine.Answer(() =>
			{
				authenticated = true;
				callback(true);
			});
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Play Games: leaderboard");
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("Play Games: achievements");
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
