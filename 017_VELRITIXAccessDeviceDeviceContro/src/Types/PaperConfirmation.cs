/*
 * Pairs a cassette name with a paper-confirmation setting, registers both in savePropertiesNames,
 * and defines an equality in which an empty value matches anything.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    #region PaperConfirmation

    /// <summary>
    /// Paper Confirmation
    /// </summary>
    public class PaperConfirmation : BaseDeviceControllerType
    {
        private string cassette;
        private string paperconfirmation;

        public string Cassette
        {
            get { return cassette; }
            set { cassette = value; }
        }

        public string Paperconfirmation
        {
            get { return paperconfirmation; }
            set { paperconfirmation = value; }
        }

        #region public override bool Equals(object obj)

        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is PaperConfirmation)
            {
                PaperConfirmation compare = (PaperConfirmation) obj;
                // Both strings must match. A value matches when either side is null or empty, or
                // when both are equal by ordinal, case-sensitive comparison, so Cassette "1"
                // equals an empty Cassette and the check is symmetric. Null and objects that are
                // not PaperConfirmation give false.
                result = (String.IsNullOrEmpty(compare.Cassette) || String.IsNullOrEmpty(Cassette) ||
                         compare.Cassette.Equals(Cassette)) && (String.IsNullOrEmpty(compare.Paperconfirmation) ||
                         String.IsNullOrEmpty(Paperconfirmation) || compare.Paperconfirmation.Equals(Paperconfirmation));
            }
            return result;
        }

        #endregion

        protected override void Init()
        {
            savePropertiesNames.Add("Cassette");
            savePropertiesNames.Add("Paperconfirmation");
        }
    }

    #endregion
}
