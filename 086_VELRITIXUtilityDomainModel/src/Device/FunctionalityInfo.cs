/*
 * Wraps a list of HyPASApplication entries. Nothing creates the list here, so it stays null until
 * set.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.Utility.DomainModel.Device
{
    public class FunctionalityInfo
    {
        public List<HyPASApplication> HyPasApplications { get; set; }
    }
}
