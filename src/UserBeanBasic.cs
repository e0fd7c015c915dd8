using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Level rules for the player: the score at which each level starts and each level's energy
	/// cap, both read from the basicconf list user_Score_Conf.
	/// </summary>
	public class UserBeanBasic : BeanBasic
	{
		/// <summary>
		/// One entry per level, from level 1, set from basicconf's comma list OpsUser_Score_Conf.
		/// An entry is the total score needed to leave that level, optionally followed by "|" and
		/// the level's energy cap: "10000" or "10000|5". The last level has no entry.
		/// </summary>
		public static string[] user_Score_Conf;

		public static UserBeanBasic instance;

		/// <summary>
		/// The energy cap when an entry gives none: the HUD shows five energy icons and "MAX" at 5,
		/// and a level-up refills to 5.
		/// </summary>
		private const int DEFAULT_LEVEL_SPRITE = 5;

		/// <summary>
		/// The constructor is protected, so instances come only through getInstance.
		/// </summary>
		protected UserBeanBasic()
		{
		}

		/// <summary>
		/// Created lazily on first call and shared afterwards.
		/// </summary>
		public static UserBeanBasic getInstance()
		{
			if (UserBeanBasic.instance == null)
			{
				UserBeanBasic.instance = new UserBeanBasic();
			}
			return UserBeanBasic.instance;
		}

		/// <summary>
		/// The total score at which iLevel starts: 0 for level 1, otherwise the entry of the level
		/// below. With "10000,14000" level 2 starts at 10000 and level 3 at 14000. A level the list
		/// doesn't reach gives int.MaxValue, so the bar stays put and no level-up happens.
		/// </summary>
		public int getLevelScore(int iLevel)
		{
			if (iLevel <= 1)
			{
				return 0;
			}
			int iScore;
			if (int.TryParse(getConfPart(iLevel - 1, 0), out iScore))
			{
				return iScore;
			}
			return int.MaxValue;
		}

		/// <summary>
		/// The most energy a player of iLevel holds; the regeneration timer stops there.
		/// </summary>
		public int getLevelSprite(int iLevel)
		{
			int iSprite;
			if (int.TryParse(getConfPart(iLevel, 1), out iSprite) && iSprite > 0)
			{
				return iSprite;
			}
			return DEFAULT_LEVEL_SPRITE;
		}

		/// <summary>
		/// Part iPart of the entry for iLevel (0 the score, 1 the energy cap); null when the list,
		/// the entry or the part is missing.
		/// </summary>
		private static string getConfPart(int iLevel, int iPart)
		{
			string[] conf = UserBeanBasic.user_Score_Conf;
			if (conf == null || iLevel < 1 || iLevel > conf.Length || conf[iLevel - 1] == null)
			{
				return null;
			}
			string[] parts = conf[iLevel - 1].Split('|');
			if (iPart >= parts.Length)
			{
				return null;
			}
			return parts[iPart].Trim();
		}
	}
}
