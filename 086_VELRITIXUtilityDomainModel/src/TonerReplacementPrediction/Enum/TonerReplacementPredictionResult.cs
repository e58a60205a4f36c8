namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum
{
	/// <summary>
	/// An action Result for the toner replacement prediction method.
	/// </summary>
	public enum TonerReplacementPredictionResult
	{
		/// <summary>
		/// Success.
		/// </summary>
		Success = 0,

		/// <summary>
		/// Warning.
		/// </summary>
		Warning = 1,

		/// <summary>
		/// Failure.
		/// </summary>
		Failure = 2,
	}
}
