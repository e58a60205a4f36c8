/*
 * Plain holder of integer limits on copy, print and scan use, split into totals and color
 * variants.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{

	public class AccountRestrictions
	{
		public int CopyRestrictionTotal { get; set; }

		public int CopyRestrictionSingleColor { get; set; }

		public int CopyRestrictionFullColor { get; set; }

		public int PrintRestrictionTotal { get; set; }

		public int PrintRestrictionColor { get; set; }

		public int ScanRestrictionOthers { get; set; }
	}
}
