using System;

namespace VELRITIX.Utility.DomainModel.TcpSendData.Enum
{
	// (Description: different kinds of sending methods.)
	public enum TransmissionType
	{
		/// <summary>
		/// No explicit values, so members are numbered from zero in order; reordering changes
		/// stored numbers.
		/// </summary>
		Default,
		SpecifiedPort,
		IPPS,
		// Members the callers use.
		Ipp,
		Lpr,
		Port
	}
}
