/*
 * Wires the reports feature into the host. At initialization it binds the reports service, its
 * data access and the export service as container singletons. At activation it announces the
 * service under "reports-service", declaring the report-generator operation and subscribing to
 * task-finish events, then runs a database localization scenario for template names.
 */
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc.Extension.ServiceCollectionDI;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;
using VELRITIX.Service.Reports.Services;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Reports;
using VELRITIX.Worker.Export.Services;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.Common.UpdateDBLocalization;
using TemplateLocalization;

namespace VELRITIX.Service.Reports.Activation
{
    public class ReportsServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Reports_Service;


        /// <summary>
        /// Singleton lifetime means one instance of each is shared by every caller, so these
        /// implementations receive concurrent calls.
        /// </summary>
        protected override void InitializeInternal( IServiceCollection services ) {
            services.AddSingleton<IReportsService, ReportsService>( );
            services.AddSingleton<IReportsDataAccess, ReportsDataAccess>( );
            services.AddSingleton<IExportService, ExportService>( );
        }

        protected override void ActivateInternal( IDependencyInjection dependencyContainer ) {

            RegisterService( "reports-service", ServiceName.Reports_Service, new[] { OperationType.ReportGenerator }, new[] { ApplicationEventType.TaskFinish } );

            UpdateDbScenarioUtility.ExecuteScenario<TemplateNames>( new ReportNamesLocalizationStrategy( ) );
        }

        protected override void ShutdownInternal() { }
    }
}
