/*
 * Turns certificate and SCEP requests for a single device into task-manager jobs, and reads their
 * stored results back. Each Create...Task method copies request fields into a worker-parameter
 * object and serializes it to JSON as the only operation of a ScheduleTaskRequest aimed at one
 * device. It then passes that request to SubmitCertificateManagementTask, which schedules a new
 * task, resubmits an existing one or edits one in place. The Get... readers return JSON stored by
 * the data-access layer, keyed by task id or certificate number. CreateOperations and CreateModel
 * convert a certificate configuration into operations and back, each reading the JSON shapes the
 * other writes, with passwords encrypted by a shared static instance before serialization.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.CertificateManagement.Services.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Service.CertificateManagement.Services
{
    public class CertificateManagementService : ICertificateManagementService
    {
        #region Fields

        /// <summary>
        /// Property key passed to the device controller in GetCertificateConstraints; the value it
        /// returns is compared with "On" to set IsFIPS1403Enabled.
        /// </summary>
        private const int FipsModePropertyKey = 60706;

        /// <summary>
        /// Static, so every instance of the service shares it; used to encrypt import passwords
        /// before they are serialized into worker parameters, so the task payload holds the
        /// encrypted form.
        /// </summary>
        private static IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// Each dependency is wrapped in Lazy and resolved from the IoC container on the first read
        /// of its property below, not when the service is constructed.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<ICertificateLocationService> locationServiceLazy = IoC.Instance().GetLazy<ICertificateLocationService>();
        private readonly Lazy<ICertificateDataAccess> dataAccessLazy = IoC.Instance().GetLazy<ICertificateDataAccess>();
        private readonly Lazy<IScepDataAccess> scepDataAccessLazy = IoC.Instance().GetLazy<IScepDataAccess>();
        #endregion

        #region Properties

        /// <summary>
        /// Provides the access to the Task Manager.
        /// </summary>
        private ITaskManagerClient TaskManagerClient
        {
            get { return taskManagerClient.Value; }
        }

        protected ICertificateLocationService locationService { get { return locationServiceLazy.Value; } }

        protected ICertificateDataAccess dataAccess { get { return dataAccessLazy.Value; } }

        protected IScepDataAccess scepDataAccess { get { return scepDataAccessLazy.Value; } }

        #endregion
        #region Public methods
        /// <summary>
        /// Changes the caller's request object: after the call, a non-null Password holds the
        /// encrypted value, and that encrypted request is what gets serialized.
        /// </summary>
        public async Task<int> CreateImportTask(string deviceId, ImportCertificateRequest request, string createdBy)
        {
            // A null password stays null, so no encryption call is made for a request without one.
            if(request.Password != null)
            {
                request.Password = encryption.Encrypt(request.Password);
            }
            // The whole request, including TaskName and its task fields, is serialized as
            // ImportInformation, whereas the other Create...Task methods copy only selected fields
            // into their worker parameters.
            var worParams = new ImportCertificateWorkerParams()
            {
                ImportInformation = request
            };
            
            // Same shape as every Create...Task method here: one operation, one device target and
            // TaskTrigger.Now. Persistent is true here and in the delete, assign, add/edit/clear
            // SCEP and renew methods, and false only in the get-SCEP, revocation-check and
            // view-CSR methods.
            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ImportCertificate,
                        Parameters = JsonConvert.SerializeObject(worParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            // The request doubles as the CertificateManagementTask whose ModifyTask and TaskId
            // decide whether a new task is scheduled or an existing one is changed.
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        public async Task<int> CreateDeleteTask(string deviceId, DeleteCertificateIdentityRequest request, string createdBy)
        {
            // Only the certificate list reaches the worker; the device id travels as the task
            // target, not inside the parameters.
            var workerParams = new DeleteCertificateWorkerParams()
            {
                Certificates = request.Certificates,
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.DeleteCertificate,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };

            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        /// <summary>
        /// Forwards request.AssignProtocols unchanged; the per-file and per-subject lists that
        /// CreateOperations fills are left unset on this path.
        /// </summary>
        public async Task<int> CreateAssignTask(string deviceId, AssignProtocolsRequest request, string createdBy)
        {
            var workerParams = new AssignProtocolsWorkerParams()
            {
                AssignProtocols = request.AssignProtocols
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.AssignProtocols,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        public async Task<int> CreateAddScepSettingsTask(string deviceId, AddScepSettingsRequest request, string createdBy)
        {
            // Writes the flat AddScepSettingsWorkerParams shape, with no installSettings key,
            // which CreateModel reads through its plain deserialization branch.
            var workerParams = new AddScepSettingsWorkerParams()
            {
                InstallationArea = request.InstallationArea,
                ScepServerSettings = request.ScepServerSettings,
                CsrSettings = request.CsrSettings
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.AddScepSettings,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        public async Task<int> CreateEditScepSettingsTask(string deviceId, EditScepSettingsRequest request, string createdBy)
        {
            // Differs from the add path only in leaving CsrSettings out of the worker parameters.
            var workerParams = new EditScepSettingsWorkerParams()
            {
                InstallationArea = request.InstallationArea,
                ScepServerSettings = request.ScepServerSettings
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.EditScepSettings,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        public async Task<int> CreateGetScepSettingsTask(string deviceId, GetScepSettingsRequest request, string createdBy)
        {
            // Persistent is false for this task; the JSON result stored for a task id can be read
            // with GetScepSettingsFromDb.
            var workerParams = new GetScepSettingsWorkerParams()
            {
               InstallationArea = request.InstallationArea
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.GetScepSettings,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = false,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        /// <summary>
        /// Returns the data layer's stored operation result for the task as an unparsed string;
        /// GetRevocationStatus, GetCSRContent and GetCsrStatus make the same call and differ only
        /// in name.
        /// </summary>
        public string GetScepSettingsFromDb(int taskId)
        {
            var resultSet = dataAccess.GetJsonResultFromOperation(taskId);

            return resultSet;
        }
        
        public async Task<int> CreateCheckRevocationStatusTask(string deviceId, CheckRevocationStatusRequest request, string createdBy)
        {
            // Only the installation area is sent; like the SCEP read task above, this one is
            // created with Persistent false.
            var workerParams = new CheckRevocationStatusWorkerParams()
            {
                InstallationArea = request.InstallationArea
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.CheckRevocationStatus,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = false,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }
        
        public string GetRevocationStatus(int taskId)
        {
            var resultSet = dataAccess.GetJsonResultFromOperation(taskId);

            return resultSet;
        }
        
        public async Task<int> CreateClearScepSettingsTask(string deviceId, ClearScepSettingsRequest request, string createdBy)
        {
            // Persistent is true, as in the add and edit SCEP methods, though only the
            // installation area is passed to the worker.
            var workerParams = new ClearScepSettingsWorkerParams()
            {
                InstallationArea = request.InstallationArea
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ClearScepSettings,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        public async Task<int> CreateRenewDeviceScepCertificateTask(string deviceId, RenewDeviceScepCertificateRequest request, string createdBy)
        {
            // The installation area is the only field the worker receives for a renewal.
            var workerParams = new RenewDeviceScepCertificateWorkerParams()
            {
                InstallationArea = request.InstallationArea
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.RenewDeviceScepCertificate,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = true,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        /// <summary>
        /// Unlike the task-result readers, looks up by device id and certificate number rather than
        /// task id, and returns the stored string as is.
        /// </summary>
        public string GetCertificateContent(string deviceId, string certificateNumber)
        {
            var resultSet = dataAccess.GetCertificateContent(deviceId, certificateNumber);

            return resultSet;
        }
        
        public string GetCSRContent(int taskId)
        {
            var resultSet = dataAccess.GetJsonResultFromOperation(taskId);

            return resultSet;
        }
        
        public async Task<int> CreateViewCsrTask(string deviceId, ViewCsrContentRequest request, string createdBy)
        {
            // Persistent is false, as for the other two read-style tasks; the stored result is
            // fetched by task id through GetCSRContent or GetCsrStatus.
            var workerParams = new ViewCsrContentWorkerParams()
            {
                InstallationArea = request.InstallationArea
            };

            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = request.TaskName,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ViewCSR,
                        Parameters = JsonConvert.SerializeObject(workerParams)
                    }
                },
                Persistent = false,
                CreatedBy = createdBy,
                Schedule = TaskTrigger.Now,
                TaskType = TaskType.Configuration,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = deviceId
                    }
                }
            };
            return await SubmitCertificateManagementTask(scheduleTaskRequest, request);
        }

        public string GetCsrStatus(int taskId)
        {
            var resultSet = dataAccess.GetJsonResultFromOperation(taskId);

            return resultSet;
        }

        /// <summary>
        /// Create the operations for the FeatureModel.
        /// </summary>
        /// <param name="configuration">The configuration model to be retrieved.</param>
        /// <returns>A list of operations.</returns>
        public async Task<IEnumerable<Operation>> CreateOperations(CertificateConfigurationInfo configuration)
        {
            // Operations are appended in a fixed order: import, delete, assign, unenroll, enroll,
            // package import, SCEP settings. Each gets a fresh Guid as Uid and the configuration's
            // Uid as DependencyUid, so two calls on the same configuration produce different Uids,
            // and EnrollConfiguration alone can yield up to three operations.
            var operations = new List<Operation>();
            if (configuration.ImportConfiguration != null)
            {
                // Runs before serialization so the operation carries resolved file names and
                // encrypted passwords; the caller's ImportConfiguration is changed in place as
                // well.
                await PrepareLocationPerpsFile(configuration.ImportConfiguration);

                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = OperationType.ImportCertificate,
                        Parameters = JsonConvert.SerializeObject(new ImportCertificateWorkerParams()
                        {
                            CertificatesInformation = configuration.ImportConfiguration,
                        })
                    }
                );
            }

            if (configuration.DeleteConfiguration != null)
            {
                var deleteFileName = configuration.DeleteConfiguration != null ? await locationService.GetCertificateFileName(configuration.DeleteConfiguration.File?.CertificateId) : null;
                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = OperationType.DeleteCertificate,
                        Parameters = JsonConvert.SerializeObject(new DeleteCertificateWorkerParams()
                        {
                            CertificateSubject = configuration.DeleteConfiguration.CertificateSubject,
                            File = configuration.DeleteConfiguration.File
                        })
                    }
                );
            }

            if (configuration.AssignConfiguration != null)
            {
                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = OperationType.AssignProtocols,
                        Parameters = JsonConvert.SerializeObject(new AssignProtocolsWorkerParams()
                        {
                            AssignProtocolsForFile = configuration.AssignConfiguration.AssignProtocolsForFile,
                            AssignProtocolsForSubject = configuration.AssignConfiguration.AssignProtocolsForSubject,
                        })
                    }
                );
            }

            // UnEnrollEsf maps to ScepUnenrollEsf and every other non-null value to
            // ScepUnenrollMfp; the parameters are an empty JSON object, because CreateModel reads
            // only the operation type for these two cases.
            if (configuration.ScepUnenrollment != null)
            {
                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = configuration.ScepUnenrollment == ScepUnenrollmentType.UnEnrollEsf ? OperationType.ScepUnenrollEsf : OperationType.ScepUnenrollMfp,
                        Parameters = JsonConvert.SerializeObject(new { })
                    }
                );
            }

            // The enroll operation is added whenever EnrollConfiguration exists. The
            // package-import and SCEP-settings operations below are each added independently, and
            // all three carry the same InstallSettings.
            if (configuration.EnrollConfiguration != null)
            {
                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = OperationType.EnrollCertificate,
                        Parameters = JsonConvert.SerializeObject(new EnrollCertificateWorkerParams()
                        {
                            InstallSettings = configuration.EnrollConfiguration.InstallSettings,
                            EnrollmentRequest = configuration.EnrollConfiguration.EnrollmentRequest
                        })
                    }
                );
            }

            // The null-conditional is needed because this check also runs when EnrollConfiguration
            // is null and no enroll operation was added.
            if (configuration.EnrollConfiguration?.ImportPackageInfo != null)
            {
                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = OperationType.ImportCertificatePackage,
                        Parameters = JsonConvert.SerializeObject(new ImportCertificatePackageWorkerParams()
                        {
                            InstallSettings = configuration.EnrollConfiguration.InstallSettings,
                            PackageId = configuration.EnrollConfiguration?.ImportPackageInfo.PackageId
                        })
                    }
                );
            }

            // Written only when AddScepSettingsRequest is set, so a configuration that has SCEP
            // settings also produces the EnrollCertificate operation above.
            if (configuration.EnrollConfiguration?.AddScepSettingsRequest != null)
            {
                operations.Add(
                    new Operation
                    {
                        Uid = Guid.NewGuid().ToString(),
                        DependencyUid = configuration.Uid,
                        Type = OperationType.AddScepSettings,
                        // The wrapped shape that CreateModel and the worker read: the worker
                        // params and the install settings side by side.
                        Parameters = JsonConvert.SerializeObject(new Dictionary<string, object>
                        {
                            ["addScepSettingsWorkerParams"] = new AddScepSettingsWorkerParams()
                            {
                                InstallationArea = configuration.EnrollConfiguration.AddScepSettingsRequest.InstallationArea,
                                ScepServerSettings = configuration.EnrollConfiguration.AddScepSettingsRequest.ScepServerSettings,
                                CsrSettings = configuration.EnrollConfiguration.AddScepSettingsRequest.CsrSettings,
                            },
                            ["installSettings"] = configuration.EnrollConfiguration.InstallSettings,
                        })
                    }
                );
            }
            // An empty list is returned when every section of the configuration is null.
            return operations;
        }

        public CertificateConfigurationInfo CreateModel(IEnumerable<Operation> operations)
        {
            // Rebuilds the configuration from the operations in list order. Each case overwrites
            // its own section, so when a type appears twice the later operation wins. Types
            // without a case, such as ViewCSR or GetScepSettings, are skipped.
            var result = new CertificateConfigurationInfo();
            foreach (var operation in operations)
            {
                switch (operation.Type)
                {
                    case OperationType.ImportCertificate:
                        {
                            // A deserialized null, for example Parameters of "null", leaves
                            // ImportConfiguration unset.
                            var workerParams = JsonConvert.DeserializeObject<ImportCertificateWorkerParams>(operation.Parameters);
                            if (workerParams != null)
                            {
                                // Returns the FileName values and encrypted passwords that
                                // PrepareLocationPerpsFile wrote before serialization, not the
                                // original plaintext.
                                result.ImportConfiguration = workerParams.CertificatesInformation;
                            }
                        }
                        break;
                    case OperationType.DeleteCertificate:
                        {
                            var workerParams = JsonConvert.DeserializeObject<DeleteCertificateWorkerParams>(operation.Parameters);
                            if (workerParams != null)
                            {
                                // Rebuilt from the subject and file fields that CreateOperations
                                // writes; the Certificates list used by CreateDeleteTask is not
                                // read back.
                                result.DeleteConfiguration = new DeleteConfiguration()
                                {
                                    CertificateSubject = workerParams.CertificateSubject,
                                    File = workerParams.File,
                                };
                            }
                        }
                        break;
                    case OperationType.AssignProtocols:
                        {
                            var workerParams = JsonConvert.DeserializeObject<AssignProtocolsWorkerParams>(operation.Parameters);
                            if (workerParams != null)
                            {
                                // Only the per-file and per-subject lists come back;
                                // AssignProtocols, the field CreateAssignTask fills, is not read.
                                result.AssignConfiguration = new AssignConfiguration()
                                {
                                    AssignProtocolsForFile = workerParams.AssignProtocolsForFile,
                                    AssignProtocolsForSubject = workerParams.AssignProtocolsForSubject,
                                };
                            }
                        }
                        break;
                    case OperationType.ScepUnenrollMfp:
                        {
                            // Unenroll operations have no parameters to read; the operation type
                            // alone selects the enum value, mirroring the mapping in
                            // CreateOperations.
                            result.ScepUnenrollment = ScepUnenrollmentType.UnEnrollMfp;
                        }
                        break;
                    case OperationType.ScepUnenrollEsf:
                        {
                            result.ScepUnenrollment = ScepUnenrollmentType.UnEnrollEsf;
                        }
                        break;
                    case OperationType.EnrollCertificate:
                        {
                            var workerParams = JsonConvert.DeserializeObject<EnrollCertificateWorkerParams>(operation.Parameters);
                            if (workerParams != null)
                            {
                                // EnrollConfiguration is created on first need and shared, so the
                                // enroll, package and SCEP cases merge into one object in any
                                // order. InstallSettings ends up with the value from whichever of
                                // them ran last, except a SCEP operation that has no install
                                // settings.
                                result.EnrollConfiguration = result.EnrollConfiguration ?? new EnrollConfiguration();
                                result.EnrollConfiguration.InstallSettings = workerParams.InstallSettings;
                                result.EnrollConfiguration.EnrollmentRequest = workerParams.EnrollmentRequest;
                            }
                        }
                        break;
                    case OperationType.ImportCertificatePackage:
                        {
                            var workerParams = JsonConvert.DeserializeObject<ImportCertificatePackageWorkerParams>(operation.Parameters);
                            if (workerParams != null)
                            {
                                result.EnrollConfiguration = result.EnrollConfiguration ?? new EnrollConfiguration();
                                result.EnrollConfiguration.InstallSettings = workerParams.InstallSettings;
                                // Rebuilt with PackageId only, the single package field that
                                // CreateOperations stores.
                                result.EnrollConfiguration.ImportPackageInfo = new ImportPackageInfo()
                                {
                                    PackageId = workerParams.PackageId,
                                };
                            }
                        }
                        break;
                    case OperationType.AddScepSettings:
                    // The enrollment variant falls through to the same parsing as AddScepSettings.
                    case OperationType.AddScepSettingsEnrollment:
                        {
                            // Handle the serialization nested string
                            AddScepSettingsWorkerParams workerParams;
                            InstallSettings installSettings = null;

                            // Picks the wrapped dictionary shape by a substring search for the
                            // quoted key followed directly by a colon, as in
                            // {"addScepSettingsWorkerParams":{...},"installSettings":{...}}. The
                            // flat JSON written by CreateAddScepSettingsTask has no such key and
                            // takes the else branch.
                            if (operation.Parameters.Contains("\"installSettings\":"))
                            {
                                var workerObject = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(operation.Parameters);

                                // Both values are read through the Dictionary indexer, so a
                                // wrapped payload missing either key throws KeyNotFoundException;
                                // the worker-params value converts to the same type the flat
                                // branch produces.
                                workerParams = workerObject["addScepSettingsWorkerParams"].ToObject<AddScepSettingsWorkerParams>();
                                installSettings = workerObject["installSettings"].ToObject<InstallSettings>();
                            }
                            else
                            {
                                // In the flat form installSettings stays null, so the install
                                // settings already on EnrollConfiguration are kept below.
                                workerParams = JsonConvert.DeserializeObject<AddScepSettingsWorkerParams>(operation.Parameters);
                            }
                            if (workerParams != null)
                            {
                                result.EnrollConfiguration = result.EnrollConfiguration ?? new EnrollConfiguration();
                                // CsrSettings is restored as well, since both the flat and the
                                // wrapped forms store it inside the worker params.
                                result.EnrollConfiguration.AddScepSettingsRequest = new AddScepSettingsRequest
                                {
                                    InstallationArea = workerParams.InstallationArea,
                                    ScepServerSettings = workerParams.ScepServerSettings,
                                    CsrSettings = workerParams.CsrSettings
                                };
                                // InstallSettings is overwritten here only when this operation
                                // carries install settings, so a null value keeps the install
                                // settings set by EnrollCertificate or ImportCertificatePackage.
                                result.EnrollConfiguration.InstallSettings = installSettings ?? result.EnrollConfiguration.InstallSettings;
                            }
                        }
                        break;
                }
            }
            // Sections with no matching operation stay null; an empty sequence yields an empty
            // configuration.
            return result;
        }

        public IEnumerable<AssignmentProtocolType> GetAvailableProtocols(string deviceId)
        {
            var availableProtocols = new List<AssignmentProtocolType>();
            // The constraint flags come from the data layer per device; the device controller is
            // not queried here.
            var constraints = dataAccess.GetProtocolsConstraints(deviceId);

            // If constraints is null, we'll asume all protocols are available (no restrictions)
            foreach (AssignmentProtocolType protocol in Enum.GetValues(typeof(AssignmentProtocolType)))
            {
                // Each clause rejects only its own protocol when that protocol's Support flag is
                // false and passes every other protocol. With SupportWifi false and all other
                // flags true, only Wifi is removed. Enum values without a clause pass every check.
                if (constraints == null ||
                    ((constraints.SupportThinprint || protocol != AssignmentProtocolType.Thinprint) &&
                     (constraints.SupportDSM || protocol != AssignmentProtocolType.Dsm) &&
                     (constraints.SupportRestOverSsl || protocol != AssignmentProtocolType.RestOverSsl) &&
                     (constraints.SupportVncOverSsl || protocol != AssignmentProtocolType.VncOverSsl) &&
                     (constraints.SupportEnhancedVncOverSsl || protocol != AssignmentProtocolType.EnhancedVncOverSsl) &&
                     (constraints.SupportEscl || protocol != AssignmentProtocolType.Escl) &&
                     (constraints.SupportWifi || protocol != AssignmentProtocolType.Wifi) &&
                     (constraints.SupportSyslog || protocol != AssignmentProtocolType.Syslog) &&
                     (constraints.SupportSMime || protocol != AssignmentProtocolType.SMime)))
                {
                    // CertificateArea is dropped whatever the constraints are, including when
                    // constraints is null.
                    if (protocol != AssignmentProtocolType.CertificateArea)
                    {
                        availableProtocols.Add(protocol);
                    }
                }
            }
            // Order follows Enum.GetValues, which sorts by underlying value.
            return availableProtocols;
        }
        public CertificateConstraints GetCertificateConstraints(string deviceId)
        {
            // The default object is returned when the property read gives an ErrorResult or a null
            // value, so IsFIPS1403Enabled keeps its default there.
            var result = new CertificateConstraints();

            try
            {
                // A controller is opened for the device on every call; nothing is cached between
                // calls.
                var deviceController = DeviceController.GetController(new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId));
                var fipsValue = deviceController.GetProperty(FipsModePropertyKey) as RequestResult;

                // Both an ErrorResult and a null value skip the assignment instead of setting the
                // flag explicitly.
                if (!(fipsValue is ErrorResult) && fipsValue.getValue() != null)
                {
                    // String.Equals is ordinal and case-sensitive here: "On" gives true, while
                    // "on" or "Off" gives false.
                    result.IsFIPS1403Enabled = fipsValue.getValue().ToString().Equals("On");
                }
            }
            catch (DeviceControllerAuthenticationException)
            {
                // Returns null on an authentication failure, so callers can tell a device that
                // could not be read from a device with FIPS off, which gets a non-null result.
                return null;
            }
            catch (DeviceControllerException)
            {
                // Any other DeviceControllerException also yields null; exceptions of other types
                // are not caught here and reach the caller.
                return null;
            }
            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Prepares the location of the perps file.
        /// </summary>
        /// <param name="configuration">ImportConfiguration.</param>
        private async Task PrepareLocationPerpsFile(ImportConfiguration configuration)
        {
            // Awaits the location service one target at a time, in order, and writes FileName and
            // Password back into the targets in place. It must run only once per configuration,
            // because a second pass would encrypt already encrypted passwords again.
            foreach (var certificateElement in configuration.CertificateElements)
            {
                foreach (var certificateTarget in certificateElement.CertificateTargets)
                {
                    // Retrieving the name of the perps file.
                    certificateTarget.FileName = await locationService.GetCertificateFileName(certificateTarget.CertificateId);

                    // Targets without a password keep null, so no encryption call is made for
                    // them.
                    if (certificateTarget.Password != null)
                    {
                        certificateTarget.Password = encryption.Encrypt(certificateTarget.Password);
                    }
                }
            }
        }
        
        private async Task<int> SubmitCertificateManagementTask(ScheduleTaskRequest scheduleTaskRequest, CertificateManagementTask task)
        {
            // Starts from the caller's TaskId, which is the value returned when an existing task's
            // parameters are edited in place.
            var taskId = task.TaskId;

            // ModifyTask chooses between changing task TaskId and scheduling a brand new task.
            if (task.ModifyTask)
            {
                var existingTask = await TaskManagerClient.GetTaskDetails(task.TaskId);
                // A task that is Scheduled, Initialized or Running is resubmitted, and its id is
                // taken from ResubmitTask's return value. A task in any other state has its
                // parameters edited and keeps its original id.
                if (existingTask.TaskDetails.StatusId == (int)TaskState.Scheduled || existingTask.TaskDetails.StatusId == (int)TaskState.Initialized || existingTask.TaskDetails.StatusId == (int)TaskState.Running)
                {
                    taskId = await TaskManagerClient.ResubmitTask(task.TaskId, scheduleTaskRequest);
                }
                else
                {
                    await TaskManagerClient.EditTaskParameters(task.TaskId, scheduleTaskRequest);
                }
            }
            else
            {
                // A new task takes the id the task manager assigns, ignoring the request's TaskId.
                taskId = await TaskManagerClient.ScheduleTask(scheduleTaskRequest);
            }
            return taskId;
        }
        #endregion
    }
}
