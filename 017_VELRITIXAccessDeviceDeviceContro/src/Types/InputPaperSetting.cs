/*
 * Holds nine string properties for a paper input setting: cassette type, media size and type, and
 * sizes with their minimums and maximums. Init registers these nine names together with two more
 * for saving.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class InputPaperSetting : BaseDeviceControllerType
    {
        public string CassetteType { get; set; }

        public string MediaSize { get; set; }

        public string MediaType { get; set; }

        public string SizeX { get; set; }

        public string SizeY { get; set;}

        public string SizeXMin { get; set; }

        public string SizeXMax { get; set; }

        public string SizeYMin { get; set; }

        public string SizeYMax { get; set; }

        public InputPaperSetting()
        {
        }

        protected override void Init()
        {
            // SerialType and SerialNumber are registered by name but are not declared in this
            // class; the other nine names match its own properties, in the order given here.
            savePropertiesNames.Add("SerialType");
            savePropertiesNames.Add("SerialNumber");
            savePropertiesNames.Add("CassetteType");
            savePropertiesNames.Add("MediaSize");
            savePropertiesNames.Add("MediaType");
            savePropertiesNames.Add("SizeX");
            savePropertiesNames.Add("SizeY");
            savePropertiesNames.Add("SizeXMin");
            savePropertiesNames.Add("SizeXMax");
            savePropertiesNames.Add("SizeYMin");
            savePropertiesNames.Add("SizeYMax");
        }
    }
}
