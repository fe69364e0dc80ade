// A plain stand-in for the Unity engine: the game service signs the local player in, keeps what is reported and
// writes every report and "show" to standard output; it talks to no server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public static class Social {
		public sealed class LocalUser {
			internal LocalUser() {
			}

			public bool authenticated { get; internal set; }
			public string userName { get { return "Player"; } }
			public string id { get { return "local"; } }

			public void Authenticate(Action<bool> callback) {
				authenticated = true;
				Console.WriteLine("Social: signed in as " + userName + " (id " + id + ")");
				if (callback != null) callback(true);
			}
		}

		static readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>(StringComparer.Ordinal);
		static readonly SortedDictionary<string, double> progresses = new SortedDictionary<string, double>(StringComparer.Ordinal);

		public static LocalUser localUser { get; } = new LocalUser();

		// A board keeps its lowest score as the best, as time boards rank.
		public static void ReportScore(long score, string board, Action<bool> callback) {
			bool ok = localUser.authenticated;
			long best;
			if (ok && (!bestScores.TryGetValue(board, out best) || score < best)) bestScores[board] = score;
			Console.WriteLine(ok ? "Social: score " + score + " reported on " + board + " (best " + bestScores[board] + ")"
				: "Social: score " + score + " on " + board + " refused: not signed in");
			if (callback != null) callback(ok);
		}

		// An achievement keeps its highest progress.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			bool ok = localUser.authenticated;
			double held;
			if (ok && (!progresses.TryGetValue(achievementID, out held) || progress > held)) progresses[achievementID] = progress;
			Console.WriteLine("Social: progress " + Text(progress) + " on " + achievementID + (ok ? " reported" : " refused: not signed in"));
			if (callback != null) callback(ok);
		}

		public static void ShowAchievementsUI() {
			Console.WriteLine("Social: achievements: " + List(progresses.Select(p => p.Key + " " + Text(p.Value))));
		}

		public static void ShowLeaderboardUI() {
			Console.WriteLine("Social: leaderboards: " + List(bestScores.Select(s => s.Key + " " + s.Value)));
		}

		// For the host's Reset: signed out, nothing held.
		internal static void Reset() {
			localUser.authenticated = false;
			bestScores.Clear();
			progresses.Clear();
		}

		static string Text(double value) { return value.ToString(CultureInfo.InvariantCulture); }

		static string List(IEnumerable<string> items) {
			string text = string.Join(", ", items);
			return text.Length > 0 ? text : "none";
		}
	}
}
