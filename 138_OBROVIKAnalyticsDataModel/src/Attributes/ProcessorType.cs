using System;

namespace OBROVIK.Analytics.DataModel.Attributes
{
    /// <summary>
    /// Marks a data processor with the category of collected data it handles. Named without the
    /// Attribute suffix, as the processor factory looks it up by this name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ProcessorType : Attribute
    {
        public ProcessorType(DataModelType type)
        {
            Type = type;
        }

        /// <summary>
        /// The category the marked processor handles.
        /// </summary>
        public DataModelType Type { get; }
    }
}
