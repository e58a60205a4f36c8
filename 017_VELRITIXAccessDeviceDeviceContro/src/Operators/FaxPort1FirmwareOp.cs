/*
 * Reads fax port 1 firmware and picks the source by logic type. L1 uses FirmwareInfoOp's lookup
 * for FirmwareInfo.CFax1, and L2 delegates to a FaxSystemFirmwareOp.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxPort1FirmwareOp : FirmwareInfoOp
    {
		public FaxPort1FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CFax1))
		{
			propID = ID.kmFaxPort1Firmware;
		}

		public override RequestResult GetProperty(object idparam)
		{
			RequestResult retval = new RequestResult();

			switch (logicType)
			{
				case LogicType.L1:
					retval = base.GetProperty(idparam);
					break;
				case LogicType.L2:
					// The helper is initialised with kmFaxPortFirmware and gets this operator's
					// adaptor and target, so it queries the same device. Other logic types yield
					// null.
					FaxSystemFirmwareOp op = new FaxSystemFirmwareOp();
					op.init(modelName, ID.kmFaxPortFirmware);
					op.SetAdaptor(adaptor);
					op.SetTarget(target);
					retval = op.GetProperty(idparam);
					break;
				default:
					retval = null;
					break;
			}
			return retval;
		}
    }
}
