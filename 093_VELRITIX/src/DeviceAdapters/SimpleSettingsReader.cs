/*
 * Adds nothing to SettingsReaderBase; subclasses must implement all three ReadValue overloads.
 */
namespace DeviceAdapters;

internal abstract class SimpleSettingsReader : SettingsReaderBase
{
}
