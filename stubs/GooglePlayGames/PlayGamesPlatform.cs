// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): the device's
// local user signs in, achievements and leaderboard scores are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		/// <summary>Test switch: while true, sign-in is refused.</summary>
		public static bool RefuseSignIn = false;

		public static bool DebugLogEnabled { get; set; }

		static PlayGamesPlatform s_Instance;
		public static PlayGamesPlatform Instance
		{
			get
			{
				if (s_Instance == null)
					s_Instance = new PlayGamesPlatform();
				return s_Instance;
			}
		}

		public static PlayGamesPlatform Activate()
		{
			Debug.Log("PlayGamesPlatform.Activate");
			Social.Active = Instance;
			return Instance;
		}

		readonly LocalUser m_LocalUser = new LocalUser();
		readonly Dictionary<string, Achievement> m_Achievements = new Dictionary<string, Achievement>();
		readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();

		public ILocalUser localUser { get { return m_LocalUser; } }

		/// <summary>Achievements by id.</summary>
		public IReadOnlyDictionary<string, Achievement> Achievements { get { return m_Achievements; } }
		/// <summary>Best score by leaderboard id.</summary>
		public IReadOnlyDictionary<string, long> Scores { get { return m_Scores; } }

		Achievement GetAchievement(string id)
		{
			Achievement achievement;
			if (!m_Achievements.TryGetValue(id, out achievement))
			{
				achievement = new Achievement(id);
				m_Achievements[id] = achievement;
			}
			return achievement;
		}

		/// <summary>
		/// Unlike the plug-in, which sends progress to the Play Games service, this stub keeps it
		/// only in memory; stored progress never goes down, and a signed-out user gets false.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("PlayGamesPlatform.ReportProgress " + achievementID + " " + progress);
			bool ok = m_LocalUser.authenticated;
			if (ok)
			{
				Achievement achievement = GetAchievement(achievementID);
				achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
			}
			if (callback != null)
				callback(ok);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Debug.Log("PlayGamesPlatform.IncrementAchievement " + achievementID + " " + steps);
			bool ok = m_LocalUser.authenticated;
			if (ok)
				GetAchievement(achievementID).steps += steps;
			if (callback != null)
				callback(ok);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			Debug.Log("PlayGamesPlatform.LoadAchievements");
			callback(m_Achievements.Values.Cast<IAchievement>().ToArray());
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("PlayGamesPlatform.ReportScore " + board + " " + score);
			bool ok = m_LocalUser.authenticated;
			if (ok)
			{
				long best;
				if (!m_Scores.TryGetValue(board, out best) || score > best)
					m_Scores[board] = score;
			}
			if (callback != null)
				callback(ok);
		}

		/// <summary>
		/// Only logs; the plug-in shows the native achievements screen.
		/// </summary>
		public void ShowAchievementsUI()
		{
			Debug.Log("PlayGamesPlatform.ShowAchievementsUI (" + m_Achievements.Count + " achievements)");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("PlayGamesPlatform.ShowLeaderboardUI (" + m_Scores.Count + " leaderboards)");
		}

		public void SignOut()
		{
			Debug.Log("PlayGamesPlatform.SignOut");
			m_LocalUser.authenticated = false;
		}

		public class LocalUser : ILocalUser
		{
			public bool authenticated { get; internal set; }

			/// <summary>
			/// Sign-in succeeds at once, with no account and no UI, unless RefuseSignIn is set; the
			/// plug-in runs Google's sign-in flow instead.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				authenticated = !RefuseSignIn;
				Debug.Log("PlayGamesPlatform.Authenticate: " + authenticated);
				callback(authenticated);
			}
		}

		public class Achievement : IAchievement
		{
			public Achievement(string id) { this.id = id; }

			public string id { get; private set; }
			public double percentCompleted { get; internal set; }
			public bool completed { get { return percentCompleted >= 100.0; } }
			public int steps { get; internal set; }

			public override string ToString()
			{
				return id + " " + percentCompleted + "% steps " + steps;
			}
		}
	}
}
