using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.HyPASController.Types;
using Microsoft.Extensions.Logging;
using BaseOperator = VELRITIX.AccessDevice.OptionalFunctionsController.Snmp.BaseOperator;

namespace VELRITIX.AccessDevice.HyPASController.Operators
{
	/// <summary>
	/// Reads the device's application table over SNMP (the legacy HyPAS devices without the
	/// SOAP application service). Rows are numbered 1 to MaximalApplicationCount; an empty
	/// application ID marks a free slot.
	/// </summary>
	internal class ApplicationOp : BaseOperator
	{
		private readonly string modelName;

		private readonly ILogger logger;

		public ApplicationOp(IDictionary<string, string> mibDictionary, AdaptorParams adaptorParams, string modelName, int maxAppsCount, ILogger logger)
			: base(mibDictionary)
		{
			this.modelName = modelName;
			this.logger = logger;
			MaximalApplicationCount = maxAppsCount;
		}

		public int MaximalApplicationCount { get; }

		/// <summary>
		/// The application in the given row, or null when the row is free.
		/// </summary>
		public ApplicationValue GetApplication(int index)
		{
			var values = SendGetMessage(new List<string> { OID_APPLICATION_ID, OID_APPLICATION_NAME, OID_APPLICATION_VERSION }, index);
			if (values == null || values.Length < 3 || string.IsNullOrEmpty(values[0]))
			{
				return null;
			}
			int state = SendGetIntMessage(OID_APPLICATION_STATE, index);
			return new ApplicationValue(values[0], values[1], values[2], state);
		}

		public List<ApplicationValue> GetApplicationList()
		{
			var applications = new List<ApplicationValue>();
			for (int index = 1; index <= MaximalApplicationCount; index++)
			{
				var application = GetApplication(index);
				if (application != null)
				{
					applications.Add(application);
				}
			}
			logger?.LogDebug($"{nameof(GetApplicationList)}(): {applications.Count} applications on the {modelName} device");
			return applications;
		}

		/// <summary>
		/// The installed application with this ID, or null.
		/// </summary>
		public ApplicationValue VerifyApplication(string applicationId)
		{
			return GetApplicationList().Find(a => string.Equals(a.ApplicationID, applicationId, StringComparison.Ordinal));
		}

		public bool IsApplicationInstalled(string applicationId)
		{
			return VerifyApplication(applicationId) != null;
		}

		public bool IsApplicationInstalled(string applicationId, string applicationVersion)
		{
			var application = VerifyApplication(applicationId);
			return application != null && string.Equals(application.ApplicationVersion, applicationVersion, StringComparison.Ordinal);
		}

		/// <summary>
		/// Whether the application runs activated (or in trial mode); isInstalled tells whether
		/// it is on the device at all.
		/// </summary>
		public bool IsApplicationActivated(string applicationId, ref bool isInstalled)
		{
			var application = VerifyApplication(applicationId);
			isInstalled = application != null;
			return isInstalled &&
				(application.ApplicationState == ApplicationValue.EState.eActivated ||
				 application.ApplicationState == ApplicationValue.EState.eTrialMode);
		}
	}
}
