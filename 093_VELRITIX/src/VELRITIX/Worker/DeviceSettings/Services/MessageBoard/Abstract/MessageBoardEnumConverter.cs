/*
 * Base class for two-way maps between an enum and the text a device controller uses; subclasses
 * fill Mapping in their constructors.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract
{
    public abstract class MessageBoardEnumConverter<T> where T : struct
    {
        protected readonly Dictionary<T, string> Mapping = new Dictionary<T, string>();

        public virtual T ConvertControllerValueToEnum(string value)
        {
            // Lookup is by ordinal string equality; an unmatched string yields the default pair,
            // so the result is default(T) instead of an error.
            var selectedItem = Mapping.FirstOrDefault(o => o.Value == value);
            return selectedItem.Key;
        }

        public virtual string ConvertEnumToControllerValue(T value)
        {
            return Mapping[value];
        }

    }
}
