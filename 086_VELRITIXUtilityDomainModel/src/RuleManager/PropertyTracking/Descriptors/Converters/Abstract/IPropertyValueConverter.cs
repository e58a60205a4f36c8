/*
 * Converts a tracked property value to and from a string.
 */
namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract
{
	public interface IPropertyValueConverter
	{
		string ConvertToString(object value);
		object ConvertFromString(string value);
	}
}
