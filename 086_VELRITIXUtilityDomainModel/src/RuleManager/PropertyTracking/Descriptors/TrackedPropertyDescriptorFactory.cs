using System;
using System.Linq;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors
{
    /// <summary>
    /// Класс <tt>TrackedPropertyDescriptorFactory</tt>.<p/>
    /// Фабрика генерирует дескрипторы свойств аппаратуры (девайсов).<p/>
    /// Т.е. задачей фабрики является создание и хранение у себя для отдающих всех дескрипторов сравнения свойств
    /// девайсов как строк или как ключей.
    /// </summary>
    public class TrackedPropertyDescriptorFactory : ITrackedPropertyDescriptorFactory
    {
        /// <summary>
        /// Each tracked property should appear in exactly one descriptor's TrackedProperties; if
        /// two descriptors list it, lookup treats it as unknown.
        /// </summary>
        private TrackedPropertyDescriptor[] descriptors =
            new TrackedPropertyDescriptor[]
                {
                    new ActualDescriptors.NumericDescriptor(),
                    new ActualDescriptors.StringDescriptor(),
                    new ActualDescriptors.AlertDescriptor(),
                    new ActualDescriptors.StatusDescriptor(),
                    new ActualDescriptors.UnshrinkedAlertDescriptor(),
                };

        /// <summary>
        /// Получить дескриптор свойства девайса <c>trackedDeviceProperty</c>
        /// </summary>
        /// <param name="trackedDeviceProperty">отслеживаемый девайс-привоерти</param>
        /// <returns>дескриптор свойства девайса</returns>
        public TrackedPropertyDescriptor GetPropertyDescriptor(TrackedProperty trackedDeviceProperty)
        {
            try
            {
                // Single throws both when no descriptor and when more than one descriptor lists
                // the property.
                return descriptors.Single(c => c.TrackedProperties.Contains(trackedDeviceProperty));
            }
            catch (Exception)
            {
                // Both cases are reported as the same ArgumentException, and the original
                // exception is discarded.
                throw new ArgumentException($"Unexpected tracked device property: {trackedDeviceProperty}");
            }
        }

        /// <summary>
        /// <tt>true</tt> = if exist descriptor for property.
        /// </summary>
        public bool IsDescriptorDefined(TrackedProperty trackedDeviceProperty)
        {
            // SingleOrDefault still throws when two descriptors list the same property; it returns
            // null only when none does.
            return descriptors.SingleOrDefault(c => c.TrackedProperties.Contains(trackedDeviceProperty)) != null;
        }
    }
}
