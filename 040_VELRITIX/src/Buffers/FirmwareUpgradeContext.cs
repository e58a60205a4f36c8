/*
 * Holds a firmware upgrade model, a firmware object and server agent info together so they can be
 * passed as one unit; each getter returns the reference given to the constructor.
 */
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

namespace Buffers
{
    internal class FirmwareUpgradeContext
    {
        private readonly FirmwareUpgradeModel _inputModel;
        private readonly Firmware _inputModelConversionEngine;
        private readonly ServerAgentInfo _adapterNetworking;

        /// <summary>
        /// Arguments are stored as given without null checks, so a getter can return null.
        /// </summary>
        public FirmwareUpgradeContext(FirmwareUpgradeModel inputModel, Firmware inputModelConversionEngine, ServerAgentInfo adapterNetworking)
        {
            _inputModel = inputModel;
            _inputModelConversionEngine = inputModelConversionEngine;
            _adapterNetworking = adapterNetworking;
        }

        public FirmwareUpgradeModel GetModel()
        {
            return _inputModel;
        }

        public Firmware GetFirmware()
        {
            return _inputModelConversionEngine;
        }

        public ServerAgentInfo GetServerAgentInfo()
        {
            return _adapterNetworking;
        }
    }
}
