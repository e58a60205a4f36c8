/*
 * Base for value validators: Init stores the object under test, the operation and the adaptor
 * parameters in protected fields that subclasses can read in Validate. Initialize only forwards to
 * Init, so overriding Init changes both entry points.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.TorlelinValueObjectValidators
{
    internal abstract class BaseValidator : IValueObjectValidator
    {
        protected string ObjectUnderTest;
        protected string Operation;
        protected AdaptorParams Params;

        public abstract List<int> Validate(object parameter);

        public virtual void Init(string objectUnderTest, string operation, AdaptorParams @params)
        {
            ObjectUnderTest = objectUnderTest;
            Operation = operation;
            Params = @params;
        }

        public void Initialize(string hostName, string functionalAreaName, AdaptorParams adaptorParams) => Init(hostName, functionalAreaName, adaptorParams);
    }
}
