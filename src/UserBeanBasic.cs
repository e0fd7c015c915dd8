using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Level rules for the player: the score at which each level starts, read from the basicconf
	/// list user_Score_Conf, and the energy cap.
	/// </summary>
	public class UserBeanBasic : BeanBasic
	{
		/// <summary>
		/// One entry per level, from level 1, set from basicconf's comma list OpsUser_Score_Conf:
		/// the total score needed to leave that level. The last level has no entry.
		/// </summary>
		public static string[] user_Score_Conf;

		public static UserBeanBasic instance;

		/// <summary>
		/// The energy cap, the same at every level: the HUD shows five energy icons and "MAX" at 5,
		/// the energy timer shows below 5, the energy benefit refuses at 5 and a level-up refills
		/// to 5.
		/// </summary>
		private const int LEVEL_SPRITE = 5;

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
			string[] conf = UserBeanBasic.user_Score_Conf;
			int iScore;
			if (conf != null && iLevel - 2 < conf.Length && int.TryParse(conf[iLevel - 2].Trim(), out iScore))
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
			return LEVEL_SPRITE;
		}
	}
}
