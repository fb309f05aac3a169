namespace IapExtension
{
	/// Normally you don't need to get game config class by yourself, unless you want to change gem acquiring mechanism.
	public sealed class GameConfig
	{
		/// <summary>
		/// Plain properties with no checks. Each reads 0 until assigned, and nothing here validates
		/// ranges.
		/// </summary>
		public GameConfig ()
		{}

        /// Starting gems when the player first start a new Game 
        public int StartingGem
        { get; set; }

		/// Gems will be award to the player after each Game Over.
		public int GemsPerRound
		{ get; set; }

        /// How many scores need to get to acquire bonus Gem?
		public int ScoresForBonus
		{ get; set; }

        /// Gems will be awarded when Score reaches ScoresForBonus
        public int GemsPerBonus
		{ get; set; }

        /// <summary>
        /// The days will be added for each time you buy.
        /// </summary>
        public int ThemeProlongDays
        { get; set; }
    }
}
