using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property 5550: per marker supply of the printer (hrDeviceIndex 1), in the order of
    /// TonerDescriptionOp (5552), the pair {current level, maximum capacity} (int?[2]) that the
    /// toners extractor reads; the capacity is null when the printer does not give it. Read only.
    /// </summary>
    public class TonerCurrentLevelOp : TemplateIntArrayOp
    {
        private readonly TemplateIntArrayOp maxCapacityOp = new TemplateIntArrayOp(5550, "prtMarkerSuppliesMaxCapacity", AIOConst.HR_DEVICE_INDEX);

        public TonerCurrentLevelOp()
            : base(5550, "prtMarkerSuppliesLevel", AIOConst.HR_DEVICE_INDEX)
        {
            this.AllowSet = false;
        }

        public override int init(string modelName, int propID)
        {
            maxCapacityOp.init(modelName, propID);
            return base.init(modelName, propID);
        }

        public override void SetAdaptor(Adaptor adaptor)
        {
            maxCapacityOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            maxCapacityOp.SetTarget(target);
            base.SetTarget(target);
        }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult levels = base.GetProperty(idparam);
            if (levels == null || levels.isError())
                return levels;

            RequestResult capacities = maxCapacityOp.GetProperty(idparam);
            ArrayList pairs = new ArrayList();
            for (int i = 0; i < levels.VectorValue.Count; i++)
            {
                int? capacity = capacities != null && !capacities.isError() && i < capacities.VectorValue.Count
                    ? (int?)(int)capacities.VectorValue[i]
                    : null;
                pairs.Add(new int?[] { (int)levels.VectorValue[i], capacity });
            }

            return new RequestResult(pairs) { Index = levels.Index };
        }
    }
}
