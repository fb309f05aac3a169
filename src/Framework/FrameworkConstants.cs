/*
 * String keys for current and best score, current and best time, and game save.
 */
namespace Framework
{
	public static class FrameworkConstants
	{
		public const string SCORE_KEY = "SCORE";
		public const string BEST_SCORE_KEY = "BESTSCORE";

		public const string TIME_KEY = "TIME";
		public const string BEST_TIME_KEY = "BESTTIME";

		public const string GAME_SAVE_KEY = "GAMESAVE";
	}
}
