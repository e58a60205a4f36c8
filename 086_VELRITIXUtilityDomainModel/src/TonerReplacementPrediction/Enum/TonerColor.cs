namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum
{
	/// <summary>
	/// The type of color.
	/// </summary>
	public enum TonerColor
	{
		/// <summary>
		/// The color black.
		/// </summary>
		Black = 0,

		/// <summary>
		/// The color cyan.
		/// </summary>
		Cyan = 1,

		/// <summary>
		/// The color yellow.
		/// </summary>
		Yellow = 2,

		/// <summary>
		/// The color magenta.
		/// </summary>
		Magenta = 3,

		/// <summary>
		/// The black 2.
		/// </summary>
		Black2 = 4,

		/// <summary>
		/// The cyan 2.
		/// </summary>
		Cyan2 = 5,

		/// <summary>
		/// The yellow 2.
		/// </summary>
		Yellow2 = 6,

		/// <summary>
		/// The magenta 2.
		/// </summary>
		Magenta2 = 7,
		// Members the callers use.
		Blue = 8,
		BLACK = Black,
		BLACK2 = Black2,
		CYAN = Cyan,
		CYAN2 = Cyan2,
		MAGENTA = Magenta,
		MAGENTA2 = Magenta2,
		YELLOW = Yellow,
		YELLOW2 = Yellow2
	}
}
