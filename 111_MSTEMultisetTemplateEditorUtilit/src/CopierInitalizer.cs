/*
 * Builds a settings-copy session for one copier, one destination model and one source file.
 * GetCopier registers the copier under its multiset service and hands that map, keyed by the model
 * name, to a new CompositeSettingsService. It then selects that model as the destination and loads
 * the file. It returns the progress parameters the service was given. The three constructor values
 * are read-only, so every call of GetCopier repeats the whole setup from scratch.
 */
using System;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Services.MultiSetService;
using Fenvevo.Device.MultiSetService;
using Fenvevo.Device.MultiSetService.ServiceGroup.Setting;
using Fenvevo.Device.CommonDeviceProperties;
using System.Collections.Generic;

namespace MSTE.MultisetTemplateEditorUtilites
{
    public class CopierInitalizer
    {
        private readonly IMultiSetCopier copier;

        private readonly string fileName;
        private readonly string modelName;

        private Dictionary<IMultiSetService, IMultiSetCopier>
            _copiersAndServices;

        public CopierInitalizer(IMultiSetCopier cpr, string fName, string mName)
        {
            copier = cpr;
            fileName = fName;
            modelName = mName;
        }

        /// <summary>
        /// Maps each copier's MultiSetService to the copier. A copier is kept only if it is a
        /// MultiSetCopier and its service type can be built through a public parameterless
        /// constructor. Any exception, such as a null cast, a failed construction or a duplicate
        /// service key, silently drops that copier, which can leave the map empty.
        /// </summary>
        private void InitCopiersAndServices(List<IMultiSetCopier> copiers)
        {
            _copiersAndServices = new Dictionary<IMultiSetService, IMultiSetCopier>();
            foreach (IMultiSetCopier copier in copiers)
            {
                try
                {
                    MultiSetCopier multiSetCopier = copier as MultiSetCopier;

                    if (System.Activator.CreateInstance(multiSetCopier.MultiSetService.GetType()) is
                            IMultiSetService)
                    {
                        _copiersAndServices.Add(multiSetCopier.MultiSetService, copier);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns a new list holding the map's keys, so changing the list leaves the map as it is.
        /// The list is empty when no copier passed the checks.
        /// </summary>
        private List<IMultiSetService> Services
        {
            get
            {
                IMultiSetService[] multiSetServices = new IMultiSetService[_copiersAndServices.Count];
                _copiersAndServices.Keys.CopyTo(multiSetServices, 0);
                List<IMultiSetService> services = new List<IMultiSetService>(multiSetServices.Length);
                services.AddRange(multiSetServices);
                return services;
            }
        }

        public UpdateProgressParams GetCopier()
        {
            List<IMultiSetCopier> copierList = new List<IMultiSetCopier>();
            copierList.Add(copier);

            InitCopiersAndServices(copierList);
            CompositeSettingsService compositeSettingsService = new CompositeSettingsService();
            Dictionary<string, List<IMultiSetService>> multiSetServices = new Dictionary<string, List<IMultiSetService>>();
            multiSetServices.Add(modelName, Services);
            compositeSettingsService.SetDeviceGroupsAndCopiers(multiSetServices);
            compositeSettingsService.SetDestinationType(modelName);

            UpdateProgressParams updateProgressParams = new UpdateProgressParams(new Fenvevo.Device.Applications.CommonDeviceProperties.ServiceMessageSaver(), 
                    new System.Threading.ManualResetEvent(false), false);
            compositeSettingsService.SetSourceFile(null, updateProgressParams);
            compositeSettingsService.SetSourceFile(fileName, updateProgressParams);

            return updateProgressParams;
        }
    }
}
