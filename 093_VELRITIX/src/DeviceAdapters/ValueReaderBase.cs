/*
 * Sends the RequestResult and object ReadValue overloads to abstract SetAccessOverride
 * conversions, ignoring propId; subclasses still supply the XElement overload.
 */
using VELRITIX.AccessDevice.DeviceController;

namespace DeviceAdapters;

internal abstract class ValueReaderBase : SettingsReaderBase
{
	internal abstract string SetAccessOverride(RequestResult original);

	internal abstract object SetAccessOverride(object original);

	internal override string ReadValue(RequestResult original, int propId)
	{
		return SetAccessOverride(original);
	}

	internal override object ReadValue(object original, int propId)
	{
		return SetAccessOverride(original);
	}
}
