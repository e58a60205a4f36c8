/*
 * Describes one application installed on a device: identity, activation state, categories, type,
 * license and trial data, manufacturer and activation flags. Equals compares only identity,
 * meaning ID, name and version compared ordinally. The numeric constructor maps only states 0, 1
 * and 2, and Clone copies just identity and state.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.HyPASController.Models;

namespace VELRITIX.AccessDevice.HyPASController.Types
{
	public sealed class ApplicationValue
	{
		/// <summary>
		/// Values follow declaration order from eNotActivated at 0 to Stopped at 7, so the
		/// constructor's 0, 1 and 2 match the first three.
		/// </summary>
		public enum EState
		{
			eNotActivated,
			eActivated,
			eTrialMode,
			Activated,
			eInactive,
			eNone,
			Suspended,
			// Member the first-commit tests name.
			Stopped,
		}

		/// <summary>
		/// The fields start as empty strings, but the setters accept null.
		/// </summary>
		private string strApplicationID = string.Empty;

		private string strApplicationName = string.Empty;

		private string strApplicationVersion = string.Empty;

		private EState applicationState;

		/// <summary>
		/// The list itself cannot be replaced, so callers add categories through the getter.
		/// </summary>
		private readonly IList<Category> category = new List<Category>();

		private ProgramType applicationType;

		private DateTime? licenceDate;

		private int remainingTrialCounts;

		private DateTime? trialExpirationDate;

		private ApplicationStateType applicationStateType;

		private string manufacturer;

		private bool? isActivationKeyRequired;

		private bool? trialLicenseCanBeEnabled;

		public string ApplicationID
		{
			get
			{
				return strApplicationID;
			}
			set
			{
				strApplicationID = value;
			}
		}

		public string ApplicationName
		{
			get
			{
				return strApplicationName;
			}
			set
			{
				strApplicationName = value;
			}
		}

		public string ApplicationVersion
		{
			get
			{
				return strApplicationVersion;
			}
			set
			{
				strApplicationVersion = value;
			}
		}

		public EState ApplicationState
		{
			get
			{
				return applicationState;
			}
			set
			{
				applicationState = value;
			}
		}

		public IList<Category> Category => category;

		public ProgramType Type
		{
			get
			{
				return applicationType;
			}
			set
			{
				applicationType = value;
			}
		}

		public DateTime? LicenseDate
		{
			get
			{
				return licenceDate;
			}
			set
			{
				licenceDate = value;
			}
		}

		public int RemainingTrialCounts
		{
			get
			{
				return remainingTrialCounts;
			}
			set
			{
				remainingTrialCounts = value;
			}
		}

		public DateTime? TrialExpirationDate
		{
			get
			{
				return trialExpirationDate;
			}
			set
			{
				trialExpirationDate = value;
			}
		}

		public ApplicationStateType StateType
		{
			get
			{
				return applicationStateType;
			}
			set
			{
				applicationStateType = value;
			}
		}

		public string Manufacturer
		{
			get
			{
				return manufacturer;
			}
			set
			{
				manufacturer = value;
			}
		}

		public bool? IsActivationKeyRequired
		{
			get
			{
				return isActivationKeyRequired;
			}
			set
			{
				isActivationKeyRequired = value;
			}
		}

		public bool? TrialLicenseCanBeEnabled
		{
			get
			{
				return trialLicenseCanBeEnabled;
			}
			set
			{
				trialLicenseCanBeEnabled = value;
			}
		}

		public ApplicationValue()
		{
		}

		public ApplicationValue(string applicationID, string applicationName, string applicationVersion, int applicationState)
		{
			strApplicationID = applicationID;
			strApplicationName = applicationName;
			strApplicationVersion = applicationVersion;
			// Any other number leaves the default eNotActivated. For example, 5 gives
			// eNotActivated, not eNone.
			if (applicationState == 0)
			{
				this.applicationState = EState.eNotActivated;
			}
			else if (applicationState == 1)
			{
				this.applicationState = EState.eActivated;
			}
			else if (applicationState == 2)
			{
				this.applicationState = EState.eTrialMode;
			}
		}

		public object Clone()
		{
			// The state passes through its int value, so Suspended (6) comes back as
			// eNotActivated. Categories, dates, counts and flags are not copied.
			return new ApplicationValue(strApplicationID, strApplicationName, strApplicationVersion, (int)applicationState);
		}

		public override bool Equals(object o)
		{
			bool result = false;
			if (o is ApplicationValue application)
			{
				result = Equals(application);
			}
			return result;
		}

		public bool Equals(ApplicationValue application)
		{
			bool result = false;
			if (application != null)
			{
				// CompareOrdinal treats two null strings as equal, so two values with null IDs can
				// still match.
				result = string.CompareOrdinal(ApplicationID, application.ApplicationID) == 0 && string.CompareOrdinal(ApplicationName, application.ApplicationName) == 0 && string.CompareOrdinal(ApplicationVersion, application.ApplicationVersion) == 0;
			}
			return result;
		}
	}
}
