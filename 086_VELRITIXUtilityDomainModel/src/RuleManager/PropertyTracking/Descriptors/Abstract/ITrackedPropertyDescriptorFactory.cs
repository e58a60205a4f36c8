/*
 * Declares how a tracked property is mapped to its descriptor, and how to ask whether one is
 * defined.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract
{
	public interface ITrackedPropertyDescriptorFactory
	{
		TrackedPropertyDescriptor GetPropertyDescriptor(TrackedProperty trackedDeviceProperty);
		bool IsDescriptorDefined(TrackedProperty trackedDeviceProperty);
	}
}
