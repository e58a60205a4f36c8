/*
 * Picks the data processors for a set of model types. It scans its own assembly for concrete
 * IDataProcessor types whose ProcessorType attribute names one of the requested types, and creates
 * an instance of each. One instance is returned directly, and several are wrapped in a
 * CompositeProcessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;

namespace VELRITIX.Analytics.DataProcessor.Processors
{
    public class DataProcessorFactory : OBROVIK.Analytics.DataProcessor.Processors.Abstract.IDataProcessorFactory
    {
        public OBROVIK.Analytics.DataProcessor.Processors.Abstract.IDataProcessor GetProcessor(IEnumerable<DataModelType> modelTypes)
        {
            // The query is deferred and only runs in the foreach below. It scans only the assembly
            // that holds this factory, so processors defined elsewhere are never found.
            var processors = typeof(DataProcessorFactory).GetTypeInfo().Assembly.GetTypes().Where((t) =>
            {
                TypeInfo typeInfo = t.GetTypeInfo();

                // CompositeProcessor is excluded so the wrapper is never picked as one of its own
                // members. The attribute filter that follows reads ProcessorType.Type directly, so
                // every other concrete processor type in this assembly must carry that attribute.
                bool isApplicable = typeInfo.ImplementedInterfaces.Contains(typeof(OBROVIK.Analytics.DataProcessor.Processors.Abstract.IDataProcessor))
                            && !typeInfo.IsAbstract
                            && t != typeof(CompositeProcessor);

                return isApplicable;
            }).Where(x => modelTypes.Contains((((x.GetTypeInfo() as TypeInfo)
                                                                .GetCustomAttribute(typeof(ProcessorType), false) as ProcessorType).Type)));

            // Several types may carry the same model type, and each one that matches is added.
            var instance = new List<OBROVIK.Analytics.DataProcessor.Processors.Abstract.IDataProcessor>();
            foreach (var processor in processors)
            {
                // Activator.CreateInstance needs a parameterless constructor. A type that fails to
                // construct is silently skipped, which can leave fewer processors than requested.
                try
                {
                    var processorInstance = (OBROVIK.Analytics.DataProcessor.Processors.Abstract.IDataProcessor)Activator.CreateInstance(processor);
                    instance.Add(processorInstance);
                }
                catch (Exception) { /* Could not create instance */ }
            }

            // Two or more instances are combined into one CompositeProcessor, so the caller always
            // receives a single processor.
            if (instance.Count() > 1)
            {
                return new CompositeProcessor(instance);
            }

            // Single returns the only instance. It throws InvalidOperationException when no type
            // matched or every creation failed.
            return instance.Single();
        }
    }
}
