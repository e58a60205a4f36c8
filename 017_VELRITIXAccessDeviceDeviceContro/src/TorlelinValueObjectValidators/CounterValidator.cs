    /*
     * Validator that accepts every parameter: Validate ignores its input and returns a new empty
     * list.
     */
    namespace VELRITIX.AccessDevice.DeviceController.TorlelinValueObjectValidators
    {
        internal class CounterValidator : BaseValidator
        {
            public override List<int> Validate(object parameter)
            {
                return new List<int>();
            }
        }
    }
