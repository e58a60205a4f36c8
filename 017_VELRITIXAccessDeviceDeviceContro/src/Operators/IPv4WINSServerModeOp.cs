/*
 * Declares property 10014 purely by passing 10014, an empty string and 1 to the TemplateIntOp base
 * constructor.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Services.Language;
using OBROVIK.UtilityPackage.Log;
using OBROVIK.UtilityPackage.Log.Domain.Enum;
using OBROVIK.UtilityPackage.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class IPv4WINSServerModeOp : TemplateIntOp {
	private const int kmNetworkIndex = 1;

	public IPv4WINSServerModeOp() : base(10014, "", 1) {
	}
}
