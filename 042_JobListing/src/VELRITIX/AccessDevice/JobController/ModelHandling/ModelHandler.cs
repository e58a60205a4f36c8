/*
 * Holds the process-wide model data. The first request builds one instance that loads the job
 * model group file and then the SNMP OID map. Later requests return that same instance.
 */
namespace VELRITIX.AccessDevice.JobController.ModelHandling
{
    using System.Collections.Generic;

    using JobListing;

    public class ModelHandler
    {
        private static ModelHandler modelHandler;

        private Dictionary<string, string> jobMibDictionary;

        private JobModelGroupHandler jobgroupModelHandler;

        /// <summary>
        /// The group handler is loaded before the OID map. If either load throws, the static field
        /// stays null and the next GetModelHandler call tries again.
        /// </summary>
        private ModelHandler()
        {
            this.InitJobModelGroupHandler();
            this.InitMib();
        }

        public static ModelHandler GetModelHandler()
        {
            if (modelHandler == null)
            {
                modelHandler = new ModelHandler();
            }

            return modelHandler;
        }

        /// <summary>
        /// Returns the same dictionary that ReadOidMap produced when the instance was built.
        /// </summary>
        public Dictionary<string, string> GetJobMibDictionary()
        {
            return this.jobMibDictionary;
        }

        public JobModelGroupHandler JobGroupModelHandler
        {
            get
            {
                return this.jobgroupModelHandler;
            }
        }

        private void InitMib()
        {
            SnmpOidHandler snmpOidHandler = new SnmpOidHandler();
            snmpOidHandler.Init();
            this.jobMibDictionary = snmpOidHandler.ReadOidMap();
        }

        private void InitJobModelGroupHandler()
        {
            this.jobgroupModelHandler = new JobModelGroupHandler();
            this.jobgroupModelHandler.Init();
        }
    }
}
