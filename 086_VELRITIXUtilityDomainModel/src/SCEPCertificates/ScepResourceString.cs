/*
 * Holds lookup keys for the titles and outcome messages of certificate enrollment, unenrollment,
 * cleaning, rollover, renewal and the SCEP connection; each action pairs a title with a success
 * key, the connection with a failure key.
 */
namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
	/// <summary>
	/// SCEP Resource text message.
	/// </summary>
	public static class ScepResourceString
	{
		/// <summary>
		/// As const values these are compiled into each caller, so callers need a rebuild after a
		/// change.
		/// </summary>
		public const string UnenrollTitle = "str_lbl_certificates-unenrollment";
		public const string UnenrollMsgSuccess = "str_lbl_certificates-unenrollment-successfully";
		public const string EnrollTitle = "str_lbl_certificates-enrollment";
		public const string EnrollMsgSuccess = "str_lbl_certificates-enrollment-successfully";
		public const string CleanTitle = "str_lbl_certificates-cleaning";
		public const string CleanMsgSuccess = "str_lbl_certificates-cleaning-successfully";
		public const string RolloverTitle = "str_lbl_certificates-rollover";
		public const string RolloverMsgSuccess = "str_lbl_certificates-rollover-successfully";
		public const string RenewTitle = "str_lbl_certificates-renew";
		public const string RenewMsgSuccess = "str_lbl_certificates-renew-successfully";
		public const string ScepConnTitle = "str_lbl_scep-connection";
		public const string ScepConnMsgFail = "str_lbl_scep-connection-fail";

	}
}
