// Stand-in for the Google Play Games plug-in: sign-in, the best score of each leaderboard and the
// plug-in's screens, printed. There is no Play Games service behind it.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();

		public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();
		// Only a test's own call sets this, to make sign-in refuse.
		public bool refuseSignIn;
		internal bool activated;
		Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Activate()
		{
			Instance.activated = true;
			Console.WriteLine("Play Games activated");
		}

		public void ShowAchievementsUI() { Console.WriteLine("Achievements shown"); }

		public void ShowLeaderboardUI(string id)
		{
			long score;
			Console.WriteLine("Leaderboard " + id + ": " + (best.TryGetValue(id, out score) ? "best score " + score : "no score"));
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
			{
				long kept;
				if (!best.TryGetValue(board, out kept) || score > kept)
					best[board] = score;
			}
			callback(localUser.authenticated);
		}
	}

	public class PlayGamesLocalUser
	{
		public bool authenticated;

		// Without Activate the plug-in is not the platform, and sign-in fails.
		public void Authenticate(Action<bool> callback)
		{
			PlayGamesPlatform platform = PlayGamesPlatform.Instance;
			authenticated = platform.activated && !platform.refuseSignIn;
			callback(authenticated);
		}
	}
}
