/*
 * Plugs the utilities into the add-in host through IActivator. Initialize registers the assembly's
 * StringResource table with ResourceService as neutral strings, so localized lookups can find
 * these texts. Start and Stop do nothing. The owner object can be passed to the constructor or set
 * through Owner, which stores it and returns it.
 */
using System;
using Fenvevo.Core.Extension;
using Fenvevo.Device.Applications.CommonBoxApplication;
using System.Collections.Generic;
using System.Xml.Serialization;
using Fenvevo.Device.Controllers.DeviceAddressBookController;
using Fenvevo.Device.CommonMultiSet.MfdBoxFile.Serialization;
using Fenvevo.Device.Applications.CommonMultiSet;
using Fenvevo.Core.Serialization;
using MSTE.MultisetTemplateEditorUtilites.Resources;
using ICSharpCode.Core;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.MultiSetDevAppWizard;
using Fenvevo.Device.Controllers.DeviceController;

namespace MSTE.MultisetTemplateEditorUtilites
{
    class Activator : IActivator
    {
        public event System.EventHandler OwnerChanged;

        private object pOwner;

        public Activator()
        {
        }

        public Activator(object pOwner)
        {
            this.pOwner = pOwner;
        }

        public object Owner
        {
            get { return pOwner; }
            set { pOwner = value; }
        }

        public void Initialize(Dictionary<string, string[]> args)
        {

            // A new ResourceManager over the StringResource type is built and registered each time
            // Initialize is called.
            ResourceService.RegisterNeutralStrings(new System.Resources.ResourceManager(typeof(MSTE.MultisetTemplateEditorUtilites.Resources.StringResource)));
        }

        public void Stop(Dictionary<string, string[]> args)
        {
        }

        public void Start(Dictionary<string, string[]> args)
        {
        }
    }
}
