/*
 * Sits between callers and the firmware loading and upgrading code. GetFirmware chooses a loader
 * through FirmwareSource.CreateFor, and Upgrade hands the work to an upgrader selected by firmware
 * and model, re-raising its progress events as this class's ProgressReport.
 */
using Buffers;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController
{
	public class FirmwareController : IFirmwareController
	{
		public delegate void ProgressEventHandler(Firmware firmware, UpgradeTarget target, UpgradeProgress message);
		public event ProgressEventHandler ProgressReport;
		private readonly Lazy<ILogger<FirmwareController>> _log = IoC.Instance().GetLazy<ILogger<FirmwareController>>();

		/// <summary>
		/// A new upgrader is created per call and subscribed before its Upgrade starts, so progress
		/// from the whole run is forwarded. If no upgrader exists, an ERROR result is returned.
		/// </summary>
		public UpgradeResult Upgrade(Firmware firmware, UpgradeTarget target, ServerAgentInfo serverAgentInfo)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			var upgrader = Upgraders.FirmwareUpgrader.Create(firmware, target.ModelName, false);

			if (upgrader != null)
			{
				upgrader.ProgressReport += new ProgressEventHandler(upgrader_ProgressReport);
				return upgrader.Upgrade(target, serverAgentInfo);
			}

			_log.Value.LogError("Upgrader is not implemented for device: " + target.Address + ", firmware type: " + firmware.Type);
			return new UpgradeResult(OperationStatusInfo.ERROR, "Unknown error");
		}

		/// <summary>
		/// A null source makes CreateFor throw ArgumentNullException.
		/// </summary>
		public Firmware GetFirmware(UpgradeSource source)
		{
			return global::Buffers.FirmwareSource.CreateFor(source).Load();
		}

		public Firmware GetFirmware(UpgradeSource source, string ElatecBixFirmwareVersion, string ElatecBixApplicationVersion)
		{
			return global::Buffers.FirmwareSource.CreateFor(source).Load(ElatecBixFirmwareVersion, ElatecBixApplicationVersion);
		}

		/// <summary>
		/// Forwards only when someone has subscribed to ProgressReport.
		/// </summary>
		private void upgrader_ProgressReport(Firmware firmware, UpgradeTarget target, UpgradeProgress message)
		{
			ProgressReport?.Invoke(firmware, target, message);
		}
	}
}
