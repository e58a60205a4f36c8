/*
 * Wraps the scan color-mode setting (key kmscnColorMode, values 1 to 6 mapped to names) and keeps
 * a companion file-format operator beside it. init, SetAdaptor and SetTarget are each applied to
 * the format operator first and then to the base, so both use the same model, adaptor and target.
 * Writing the color mode switches the file format to TIFF for the duration of the write and then
 * puts the earlier format back.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// ColorSelectionSendStoreOp
    /// </summary>
    public class ColorSelectionSendStoreOp : TemplateIntOp
    {
        /// <summary>
        /// Configured only through the three overrides below, so it must be set up before
        /// SetProperty uses it.
        /// </summary>
        private readonly ScanFileFormatOp formatOp = new ScanFileFormatOp();

        public ColorSelectionSendStoreOp()
            : base(6114, "kmscnColorMode", 3)
        {
            Dictionary<int, string> hashtable = new Dictionary<int, string>();
            hashtable[1] = "Monochrome";
            hashtable[2] = "Grayscale";
            hashtable[3] = "Auto Color";
            hashtable[4] = "Full Color";
            hashtable[5] = "Auto Color(Color/Gray)";
            hashtable[6] = "Auto Color(Color/Mono)";
            this.setValuesTable(hashtable);
        }

        public override int init(string modelName, int propID)
        {
            this.formatOp.init(modelName, propID);
            return base.init(modelName, propID);
        }

        public override void SetAdaptor(Core.Adaptors.Adaptor adaptor)
        {
            this.formatOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Core.Adaptors.Target target)
        {
            this.formatOp.SetTarget(target);
            base.SetTarget(target);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // The current format is read before the switch so it can be restored afterwards.
            RequestResult result = this.formatOp.GetProperty(idparam);
            RequestResult formatResult = this.formatOp.SetProperty(idparam, "TIFF");
            RequestResult sendResult = base.SetProperty(idparam, value);
            // The format is restored only when the earlier read gave a non-error value and the
            // switch to TIFF did not fail; the color-mode result is returned whatever the restore
            // does.
            if ((result != null) && !(result is ErrorResult) && !(formatResult is ErrorResult))
            {
                this.formatOp.SetProperty(idparam, result.StringValue);
            }
            return sendResult;
        }
    }
}
