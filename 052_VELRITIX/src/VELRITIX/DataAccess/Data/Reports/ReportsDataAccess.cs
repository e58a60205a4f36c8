/*
 * Reads and writes report templates, their targets and recipients, generated report records and
 * custom report templates through IDbController. Most public methods open their own controller
 * from DatabaseFactory with Settings and ConnectionString, and dispose it when their using block
 * ends; the SQL text comes from queryProvider, which is set once in the constructor. Methods that
 * take id lists call BaseUnlimitedHelper.IsWithinParameterLimit, then either bind one parameter
 * list or build a query through DataAccessUnlimitedHelper. Template writes send targets through
 * InsertTargets by source type, and the helpers that take a controller run on the caller's
 * connection. Each instance keeps two toner name lists that are filled on first use, and a static
 * lock makes custom template inserts run one at a time.
 */
using AccountQueries;
using AddressBookSql;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;
using OBROVIK.Utility.DomainModel.Exceptions;

namespace VELRITIX.DataAccess.Data.Reports
{
    public sealed class ReportsDataAccess : BaseDataAccess, IReportsDataAccess
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process. Only AddCustomTemplate takes
        /// it, which makes its count check, name check and insert run one caller at a time within
        /// this process.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Resolved from the IoC container on first access through Logger, not when the instance is
        /// built.
        /// </summary>
        private readonly Lazy<ILogger<ReportsDataAccess>> logger = IoC.Instance().GetLazy<ILogger<ReportsDataAccess>>();
        /// <summary>
        /// Resolved on first use. Only InitBrightOnlyMonoColumns reads it, to localize toner column
        /// names.
        /// </summary>
        private readonly Lazy<ILocalizer> localizerFactory = IoC.Instance().GetLazy<ILocalizer>();
        /// <summary>
        /// Supplies every SQL text used below. It is assigned once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly QueryTextProviderBase queryProvider;
        /// <summary>
        /// Localized names of the second-container toner columns. The list is filled on the first
        /// GetTonersReportProperties call and then reused for this instance, so it keeps the
        /// culture that was current at that first call.
        /// </summary>
        private IList<string> columnPictorialSetting = new List<string>();
        /// <summary>
        /// Localized names of the black toner columns that a mono device keeps. Like the pictorial
        /// list, it is filled once per instance and keeps the culture of the first fill.
        /// </summary>
        private IList<string> columnLineSetting = new List<string>();

        private ILogger<ReportsDataAccess> Logger => logger.Value;

        public ReportsDataAccess()
            : base()
        {
            // The factory is given Settings plus the MsSql and Firebird query types as candidates,
            // and returns the provider typed as QueryTextProviderBase.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryTextProviderBase, MsSqlReportTemplateQueries, FirebirdReportTemplateQueries>(Settings);
        }

        public ReportTemplate GetTemplate(int templateId)
        {
            // Loads one template row, then fills targets, recipients and, for one template type,
            // device ids, all on the same controller.
            ReportTemplate template;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);
                // Query parameters are created for the template id and bound to the
                // PrimaryColumnFormat text. MapReportTemplate turns the result into a template
                // object.
                template = dbController.Select(queryProvider.PrimaryColumnFormat(), parameters, ReportReaderMapper.MapReportTemplate);

                // Existence is judged by Id rather than by null. A mapped template with Id 0 or
                // below raises ReportTemplateNotFoundException before any target or recipient
                // query runs.
                if (template.Id <= 0)
                {
                    throw new ReportTemplateNotFoundException();
                }

                // This step must follow the row read, because the query chosen depends on the
                // SourceType stored on the row. A source type that GetTargets does not handle
                // leaves TargetIds null.
                template.TargetIds = GetTargets(dbController, templateId, template.SourceType);
                template.Recepients = GetTemplateReceipents(dbController, templateId);

                // Only UnsentHelpDeskTickets templates get DeviceIds. GetCommonReportTargets reads
                // them with the same query text and reader as the Account case of GetTargets.
                if (template.ReportTemplateType == ReportTemplateType.UnsentHelpDeskTickets)
                {
                    template.DeviceIds = GetCommonReportTargets(dbController, templateId);
                }
            }

            return template;
        }

        public ReportTemplateDetails GetTemplateDetails(int templateId)
        {
            // Follows the same steps as GetTemplate, with the ItemFormat query and the details
            // mapper, and it never fills DeviceIds.
            ReportTemplateDetails template;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);
                template = dbController.Select(queryProvider.ItemFormat(), parameters, ReportReaderMapper.MapReportTemplateDetails);

                if (template.Id <= 0)
                {
                    throw new ReportTemplateNotFoundException();
                }

                template.TargetIds = GetTargets(dbController, templateId, template.SourceType);
                template.Recepients = GetTemplateReceipents(dbController, templateId);
            }

            return template;
        }

        public IEnumerable<ReportTemplateRow> GetAllTemplates()
        {
            IEnumerable<ReportTemplateRow> reportTemplates;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Uses no parameters and no filter. Every row the QuaternaryColumnText query
                // returns is read by ReadReportTemplateRows.
                reportTemplates = dbController.Select(queryProvider.QuaternaryColumnText(), ReportReaderMapper.ReadReportTemplateRows);
            }

            return reportTemplates;
        }

        public ReportTemplatePage GetTemplatesPage(GetReportTemplatesRequest request, string locale)
        {
            // The page holds two results from two separate queries: the rows for the requested
            // page and the total count.
            ReportTemplatePage reportTemplatesPage = new ReportTemplatePage();

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The search parameters are built once from request.SearchValue, and both queries
                // receive them, so the count is filtered the same way as the page rows.
                var parameters = ReportParameterHelper.CreateSearchParams(dbController, request.SearchValue);
                // The provider builds the query text from the request and the locale. Sorting and
                // paging, if any, live in that text.
                string getTemplatesPageQuery = queryProvider.BuildTemplateListQuery(request, locale);

                reportTemplatesPage.ReportTemplates = dbController.Select(getTemplatesPageQuery, parameters, ReportReaderMapper.ReadReportTemplateRows);

                string getTemplatesPageWithTotalCountQuery = queryProvider.BuildTemplateCountQuery(request, locale);

                // The second query returns one count through ReadTotalCount. It is read on the
                // same connection right after the page query.
                reportTemplatesPage.TotalTemplateCount = dbController.Select(getTemplatesPageWithTotalCountQuery, parameters, ReportReaderMapper.ReadTotalCount);
            }

            return reportTemplatesPage;
        }

        public ReportTemplateDbModel GetTemplateProperties(int templateId)
        {
            // Reads the ErrorText query into a ReportTemplateDbModel and fills only TargetIds.
            // Recipients and DeviceIds are left as the mapper set them.
            ReportTemplateDbModel template;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);
                template = dbController.Select(queryProvider.ErrorText(), parameters, ReportReaderMapper.MapReportTemplateDbModel);

                // The same Id check as GetTemplate applies: an Id of 0 or below throws
                // ReportTemplateNotFoundException before targets are read.
                if (template.Id <= 0)
                {
                    throw new ReportTemplateNotFoundException();
                }

                template.TargetIds = GetTargets(dbController, templateId, template.SourceType);
            }

            return template;
        }

        public int? GetTemplateTask(int templateId)
        {
            int? taskId;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);
                // ReadTaskIdOrThrow decides both the value and the failure case. The result is
                // nullable, so a template without a task can come back as null.
                taskId = dbController.Select(queryProvider.QuaternaryColumnFormat(), parameters, ReportReaderMapper.ReadTaskIdOrThrow);
            }

            return taskId;
        }

        public IEnumerable<int> GetTemplatesTasks(IEnumerable<int> templateIds)
        {
            IEnumerable<int> taskIds;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The Count() call here, and the Select in either branch, each enumerate
                // templateIds, so a lazy sequence is evaluated more than once.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), templateIds.Count(), 1))
                {
                    // Each int id is turned into a string for the list helper, which returns the
                    // final query text together with its parameter array.
                    var parameters = ReportParameterHelper.CreateTemplateIdListParams(dbController, templateIds.Select(x => x.ToString()).ToArray(), queryProvider.GridText());
                    taskIds = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadTaskIds);
                }
                else
                {
                    // Above the parameter limit, the ids are wrapped as ItemWrapper values and the
                    // helper produces query text for the "@templateIds" placeholder. That text
                    // then runs with no separate parameters.
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = templateIds.Select(x => new ItemWrapper<int>(x));
                    var unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.GridText(), ["@templateIds"]);

                    taskIds = dbController.Select(unlimitedQuery, ReportReaderMapper.ReadTaskIds);
                }
            }

            return taskIds;
        }

        public IDictionary<int, int?> GetTemplatesTasksWithNullableTasks(IEnumerable<int> templateIds)
        {
            // Uses the same branching as GetTemplatesTasks, but with the GridFormat text.
            // ReadTemplateTaskMap yields a dictionary from template id to a nullable task id.
            IDictionary<int, int?> taskIdsWithNullableTasks;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), templateIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateTemplateIdListParams(dbController, templateIds.Select(x => x.ToString()).ToArray(), queryProvider.GridFormat());
                    taskIdsWithNullableTasks = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadTemplateTaskMap);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = templateIds.Select(x => new ItemWrapper<int>(x));
                    var unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.GridFormat(), ["@templateIds"]);

                    taskIdsWithNullableTasks = dbController.Select(unlimitedQuery, ReportReaderMapper.ReadTemplateTaskMap);
                }
            }

            return taskIdsWithNullableTasks;
        }

        /// <summary>
        /// The steps are the template update, then delete and reinsert of targets, then delete and
        /// reinsert of recipients. They run in one transaction, so a failure part way through
        /// leaves the template and its old targets as they were.
        /// </summary>
        public void EditTemplate(ReportTemplateDbModel reportTemplate)
        {
            // The controller opened here is passed to every helper below, so the update, the
            // deletes and the inserts all use one connection.
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                // Update parameters come from the whole model. The update statement runs before
                // the targets are touched.
                var parameters = ReportParameterHelper.CreateTemplateUpdateParams(dbController, reportTemplate);

                dbController.ExecuteNonQuery(queryProvider.FilterText(), parameters);

                // Deleting before inserting leaves the template with exactly the new target list.
                // Without the delete, old targets would stay next to the new ones.
                DeleteTargets(dbController, reportTemplate.Id);
                InsertTargets(dbController, reportTemplate.Id, reportTemplate.SourceType, reportTemplate.TargetIds, reportTemplate.DeviceIds);
                // Recipients are replaced the same way: all existing rows for the template are
                // removed, then the model's list is written.
                DeleteReportRecipients(dbController, reportTemplate.Id);
                InsertReportTemplateRecipients(dbController, reportTemplate.Id, reportTemplate);
                dbController.Commit();
            }
        }

        public void DeleteReportRecipients(IDbController dbController, int templateId)
        {
            // Runs on the caller's controller and inside any transaction the caller has begun. All
            // recipient rows for the template id are removed by the CountText statement.
            var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);
            dbController.ExecuteNonQuery(queryProvider.CountText(), parameters);
        }

        public void InsertReportTemplateRecipients(IDbController dbController, int templateId, ReportTemplateDbModel reportTemplate)
        {
            // A null list writes nothing, and an empty list also leaves the loop without
            // executing. When EditTemplate has just deleted the recipients, both cases leave the
            // template with none.
            if (reportTemplate.Recepients == null)
            {
                return;
            }

            // One command is prepared with a placeholder value. Only the recipient value changes
            // for each execution, and the template id stays fixed. Duplicate recipients are
            // inserted once per occurrence.
            IDbDataParameter recipientParam = dbController.CreateParameter("recipient", DBNull.Value);
            var command = dbController.CreateCommand(queryProvider.ListFormat(),
                    dbController.CreateParameter("id", templateId),
                    recipientParam);

            foreach (string recipient in reportTemplate.Recepients)
            {
                recipientParam.Value = recipient;
                command.ExecuteNonQuery();
            }
        }

        public int EnableTemplates(IEnumerable<int> templateIds, bool isEnable)
        {
            int affectedRows;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The enable flag parameter goes first. In the list branch the id parameters are
                // appended after it, so both kinds reach one statement.
                List<IDbDataParameter> parameters = ReportParameterHelper.CreateEnableParams(dbController, isEnable).ToList();

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), templateIds.Count(), 1))
                {
                    IDbDataParameterForList paramsForList = ReportParameterHelper.CreateTemplateIdListParams(dbController, templateIds.Select(x => x.ToString()).ToArray(), queryProvider.HeaderText());
                    parameters.AddRange(paramsForList.ParametersArray);
                    // Returns the number of rows the statement reports as affected, which the
                    // method hands back unchanged.
                    affectedRows = dbController.ExecuteNonQuery(paramsForList.Query, parameters.ToArray());
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = templateIds.Select(x => new ItemWrapper<int>(x));
                    var unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.HeaderText(), ["@templateIds"]);

                    // The unlimited text already carries the ids, so only the enable flag
                    // parameter is bound here.
                    affectedRows = dbController.ExecuteNonQuery(unlimitedQuery, parameters.ToArray());
                }
            }

            return affectedRows;
        }

        public IEnumerable<CounterReport> GetCountersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<CounterReport> counterReports;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The settings carry dbParameters' start and end times with one condition
                // definition. ApplyTimeRange receives them with two query texts and returns the
                // single text that both branches below use.
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("countersCondition", "cnt", "added_time"), dbParameters.StartTime, dbParameters.EndTime);
                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.FormatPrimaryColumn(), queryProvider.FormatSecondaryColumn());
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    // In the list branch, the device id parameters and the start and end
                    // parameters are bound together.
                    var parameters = ReportParameterHelper.CreateDeviceIdListParams(dbController, deviceIds.ToArray(),
                    query, dbParameters.StartTime, dbParameters.EndTime);
                    counterReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadCounterReports);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, query, ["@deviceIds"]);
                    // In the unlimited branch, the ids sit in the generated text, so only the date
                    // range parameters are bound.
                    var parameters = ReportParameterHelper.CreateDateRangeParams(dbController, dbParameters.StartTime, dbParameters.EndTime);
                    counterReports = dbController.Select(unlimitedQuery, parameters, ReportReaderMapper.ReadCounterReports);
                }
            }

            return counterReports;
        }

        public IEnumerable<PropertiesReport> GetDevicePropertiesReportProperties(IEnumerable<string> deviceIds, 
            GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<PropertiesReport> propertiesReports;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Follows the same flow as the counters report, but the settings hold two
                // conditions, so the time range is applied under both definitions.
                var querySettings = new ReportQuerySettings(
                    new ReportQueryConditionSettings("countersCondition", "cnt", "added_time"), dbParameters.StartTime, dbParameters.EndTime);
                // The second condition is added before ApplyTimeRange runs. Adding it after the
                // query is built would have no effect on the text.
                querySettings.AddTableFieldDateTime(new ReportQueryConditionSettings("tonersCondition", "dt", "added_time"));
                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.FormatPrimaryWithSort(), queryProvider.FormatSecondaryWithSort());

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateDeviceIdListParams(dbController, deviceIds.ToArray(),
                   query, dbParameters.StartTime, dbParameters.EndTime);
                    propertiesReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadPropertiesReports);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, query, ["@deviceIds"]);
                    var parameters = ReportParameterHelper.CreateDateRangeParams(dbController, dbParameters.StartTime, dbParameters.EndTime);
                    propertiesReports = dbController.Select(unlimitedQuery, parameters, ReportReaderMapper.ReadPropertiesReports);
                }
            }

            return propertiesReports;
        }

        public List<CommonReport> GetCommonReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            List<CommonReport> commonReports;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // This condition uses receive_time rather than added_time. The results come back
                // as a List because of the ReadCommonReports reader.
                var querySettings = new ReportQuerySettings(
                    new ReportQueryConditionSettings("errorCondition", "da", "receive_time"), dbParameters.StartTime, dbParameters.EndTime);

                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.SelectColumnsDefinition(), queryProvider.SelectColumnsWithError());

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateDeviceIdListParams(dbController, deviceIds.ToArray(),
                   query, dbParameters.StartTime, dbParameters.EndTime);
                    commonReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadCommonReports);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, query, ["@deviceIds"]);
                    var parameters = ReportParameterHelper.CreateDateRangeParams(dbController, dbParameters.StartTime, dbParameters.EndTime);
                    commonReports = dbController.Select(unlimitedQuery, parameters, ReportReaderMapper.ReadCommonReports);
                }
            }

            return commonReports;
        }

        public IEnumerable<ErrorsReport> GetErrorsReportProperties(IEnumerable<string> deviceIds,
            GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<ErrorsReport> errorsReports;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var querySettings = new ReportQuerySettings(
                    new ReportQueryConditionSettings("errorCondition", "da", "receive_time"), dbParameters.StartTime, dbParameters.EndTime);

                // Uses the same condition as the common report but different query texts, read by
                // ReadErrorsReports.
                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.CountQueryDefinition(), queryProvider.CountQueryWithError());

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateDeviceIdListParams(dbController, deviceIds.ToArray(),
                   query, dbParameters.StartTime, dbParameters.EndTime);
                    errorsReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadErrorsReports);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, query, ["@deviceIds"]);
                    var parameters = ReportParameterHelper.CreateDateRangeParams(dbController, dbParameters.StartTime, dbParameters.EndTime);
                    errorsReports = dbController.Select(unlimitedQuery, parameters, ReportReaderMapper.ReadErrorsReports);
                }
            }

            return errorsReports;
        }

        public IEnumerable<TonersReport> GetTonersReportProperties(IEnumerable<string> deviceIds,
            GetEntriesFromDatabaseParameters dbParameters)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Toner rows are read first, and the requested device ids are applied afterwards
                // in memory, not in the toner query.
                var querySettings = new ReportQuerySettings(
                    new ReportQueryConditionSettings("tonerCondition", "tp", "added_time"), dbParameters.StartTime, dbParameters.EndTime);

                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.FormatDeviceCount(), queryProvider.FormatAccountCount());

                // The device id array passed here is empty, so this query is bound only to the
                // time range, and rows for devices outside deviceIds are skipped in the loop
                // below.
                var parameters = ReportParameterHelper.CreateDeviceIdListParams(dbController, new string[] { }, query, dbParameters.StartTime, dbParameters.EndTime);
                var tonerReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadTonerReports);

                // This empty set is replaced in both branches by the per-device tuples that
                // ReadDeviceColorSupport reads.
                HashSet<Tuple<string, bool?, bool?>> deviceIdsInTonerTable = new();

                // Despite its name, this is the list that is returned: it collects the toner rows
                // that are kept.
                IList<TonersReport> removedTonersReports = new List<TonersReport>();

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    // The tuple query is limited to the requested device ids, using DbParamBuilder
                    // and the SupplementalTextTwo text.
                    var unlimitedQueryParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queryProvider.SupplementalTextTwo());
                    deviceIdsInTonerTable = dbController.Select(unlimitedQueryParams.Query, unlimitedQueryParams.ParametersArray, ReportReaderMapper.ReadDeviceColorSupport);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.SupplementalTextTwo(), ["@deviceIds"]);
                    deviceIdsInTonerTable = dbController.Select(unlimitedQuery, ReportReaderMapper.ReadDeviceColorSupport);
                }

                // Both name lists must be filled before the loop, because every row is tested
                // against them.
                InitBrightOnlyMonoColumns();

                foreach (var tonerReport in tonerReports)
                {
                    // Contains goes through deviceIds again for each toner row, so its cost grows
                    // with both counts.
                    if (!deviceIds.Contains(tonerReport.DeviceId))
                    {
                        continue;
                    }

                    // A linear search by device id. If several tuples share an id, the one the set
                    // returns first decides the result.
                    var deviceInfo = deviceIdsInTonerTable.FirstOrDefault(d => d.Item1 == tonerReport.DeviceId);

                    if (deviceInfo != null)
                    {
                        bool supportsDualContainer = deviceInfo.Item3 ?? false;
                        bool isMono = deviceInfo.Item2 == null || deviceInfo.Item2 == false;

                        bool isBrightOnlyMonoPictoral = columnPictorialSetting.Contains(tonerReport.Toner);
                        bool isBrightOnlyMonoLine = columnLineSetting.Contains(tonerReport.Toner);

                        // A toner row is kept only through this branch or the unmatched-device
                        // branch below; rows reaching neither are dropped. Item2 of the tuple is
                        // read as colour support (null or false means mono) and Item3 as support
                        // of second containers (null means none), so the second containers of
                        // the pictorial list enter only for a device that has them.
                        if (supportsDualContainer || !isBrightOnlyMonoPictoral)
                        {
                            // Worked cases: a mono device without second containers keeps Black
                            // and drops Cyan. It also drops Black2, which is in the pictorial list
                            // and fails the outer test. A mono device with second containers keeps
                            // Black2, which is in the line list. A colour device keeps Cyan, and
                            // keeps Cyan2 only when Item3 is true.
                            if (isMono && isBrightOnlyMonoLine)
                            {
                                removedTonersReports.Add(tonerReport);
                            }
                            else if (!isMono)
                            {
                                removedTonersReports.Add(tonerReport);
                            }
                        }
                    }
                    else
                    {
                        // A device with no tuple is kept whatever its toner, because there is no
                        // colour data to filter on.
                        removedTonersReports.Add(tonerReport);
                    }
                }

                // The returned list is complete before the using block disposes the controller.
                return removedTonersReports;
            }
        }

        public IEnumerable<AccountCounterReport> GetAccountCountersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<AccountCounterReport> counterReports;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The column argument is an empty string, unlike the other reports. The same text
                // is passed for both alternatives, so whichever ApplyTimeRange picks, the query is
                // the same.
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("accountCountersCondition", "acct", ""), dbParameters.StartTime, dbParameters.EndTime);

                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.FormatStatusWithSort(), queryProvider.FormatStatusWithSort());

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateDeviceIdListParams(dbController, deviceIds.ToArray(),
                    query, dbParameters.StartTime, dbParameters.EndTime);
                    counterReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadAccountCounterReports);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, query, ["@deviceIds"]);
                    var parameters = ReportParameterHelper.CreateDateRangeParams(dbController, dbParameters.StartTime, dbParameters.EndTime);
                    counterReports = dbController.Select(unlimitedQuery, parameters, ReportReaderMapper.ReadAccountCounterReports);
                }
            }

            return counterReports;
        }

        public IEnumerable<AccountsListReport> GetAccountsListReportProperties(IEnumerable<string> accountIds, GetEntriesFromDatabaseParameters dbParameters)
        {
            IEnumerable<AccountsListReport> accountsListReports;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Account ids take the place of device ids. The flow otherwise matches the device
                // reports, with CreateAccountIdListParams and the "@accountIds" placeholder.
                var querySettings = new ReportQuerySettings(new ReportQueryConditionSettings("accountsListCondition", "d", ""), dbParameters.StartTime, dbParameters.EndTime);

                var query = ReportQueryBuilder2.ApplyTimeRange(querySettings, queryProvider.FormatLatestWithSort(), queryProvider.FormatLatestWithSort());

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), accountIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateAccountIdListParams(dbController, accountIds.ToArray(),
                    query, dbParameters.StartTime, dbParameters.EndTime);
                    accountsListReports = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadAccountsListReports);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = accountIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, query, ["@accountIds"]);
                    var parameters = ReportParameterHelper.CreateDateRangeParams(dbController, dbParameters.StartTime, dbParameters.EndTime);
                    accountsListReports = dbController.Select(unlimitedQuery, parameters, ReportReaderMapper.ReadAccountsListReports);
                }
            }

            return accountsListReports;
        }

        /// <summary>
        /// Fills the two name lists once per instance: the second containers, and the black ones a
        /// mono device keeps. Whether a toner row is kept depends on these exact localized strings.
        /// </summary>
        private void InitBrightOnlyMonoColumns()
        {
            // The localizer is fetched for the name of the current culture. This only matters on
            // the fill that actually adds entries.
            var localizer = localizerFactory.Value.Get(CultureInfo.CurrentCulture.Name);
            // Keys are this prefix plus the upper-cased enum name. For example, TonerColor.Cyan2
            // gives "RPT_COLUMN_CYAN2" before localization.
            string key = "RPT_COLUMN_";

            // Each list is filled only while empty, so later calls add no duplicates and do not
            // refresh the names.
            if (columnPictorialSetting.Count() == 0)
            {
                columnPictorialSetting.Add(localizer.Localize(key + TonerColor.Black2.ToString().ToUpper()));
                columnPictorialSetting.Add(localizer.Localize(key + TonerColor.Cyan2.ToString().ToUpper()));
                columnPictorialSetting.Add(localizer.Localize(key + TonerColor.Magenta2.ToString().ToUpper()));
                columnPictorialSetting.Add(localizer.Localize(key + TonerColor.Yellow2.ToString().ToUpper()));
            }

            if (columnLineSetting.Count() == 0)
            {
                // Black2 sits in both lists, so for a mono device it passes the line test but can
                // still be dropped by the pictorial test.
                columnLineSetting.Add(localizer.Localize(key + TonerColor.Black2.ToString().ToUpper()));
                columnLineSetting.Add(localizer.Localize(key + TonerColor.Black.ToString().ToUpper()));
            }
        }

        public void UpdateTemplateStatus(int templateId, GenerationStatus latestStatus)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Binds the template id and the status into one update statement. The method
                // returns nothing, and the affected row count is ignored.
                var parameters = ReportParameterHelper.CreateTemplateStatusParams(dbController, templateId, latestStatus);

                dbController.ExecuteNonQuery(queryProvider.HeaderFormat(), parameters);
            }
        }

        public int AddTemplate(ReportTemplateDbModel reportTemplate)
        {
            int id;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Insert parameters come from the whole model. The new id is read back as a
                // scalar.
                var parameters = ReportParameterHelper.CreateTemplateInsertParams(dbController, reportTemplate);
                // The unboxing cast needs the scalar to be a boxed int. Any other numeric type
                // throws InvalidCastException.
                id = (int)dbController.ExecuteScalar(queryProvider.PrimaryColumnText(), parameters);
                // Targets and recipients are written under the new id on the same controller. No
                // transaction is begun in this method; the target helpers begin and commit their
                // own.
                InsertTargets(dbController, id, reportTemplate.SourceType, reportTemplate.TargetIds, reportTemplate.DeviceIds);
                InsertReportTemplateRecipients(dbController, id, reportTemplate);
            }

            return id;
        }

        public void DeleteScheduleReports(int[] templateIds)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Uses the same two-way choice as the other list methods. Nothing is returned, so
                // the caller cannot see how many rows changed.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), templateIds.Count(), 1))
                {
                    var parameters = ReportParameterHelper.CreateTemplateIdListParams(dbController, templateIds.Select(x => x.ToString()).ToArray(),
                        queryProvider.ErrorFormat());
                    dbController.ExecuteNonQuery(parameters.Query, parameters.ParametersArray);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = templateIds.Select(x => new ItemWrapper<int>(x));
                    var unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.ErrorFormat(), ["@templateIds"]);
                    dbController.ExecuteNonQuery(unlimitedQuery);
                }
            }
        }

        public void ResubmitTemplate(ReportTemplateDbModel reportTemplate)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The parameters come from CreateTemplateTaskParams over the model, and a single
                // ItemText statement runs.
                var parameters = ReportParameterHelper.CreateTemplateTaskParams(dbController, reportTemplate);

                dbController.ExecuteNonQuery(queryProvider.ItemText(), parameters);
            }
        }

        public Dictionary<int, bool> GetEnabledScheduledReportStatus(IEnumerable<int> scheduledIds)
        {
            Dictionary<int, bool> enabledScheduledReportStats;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Every id becomes a list parameter of the OrderFormat query.
                // ReadTemplateEnabledMap turns the rows into an id-to-enabled map.
                var parameters = ReportParameterHelper.CreateTemplateIdListParams(dbController, scheduledIds.Select(x => x.ToString()).ToArray(), queryProvider.OrderFormat());
                enabledScheduledReportStats = dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadTemplateEnabledMap);
            }

            return enabledScheduledReportStats;
        }

        private IEnumerable<string> GetTargets(IDbController dbController, int templateId, ReportSourceType sourceType)
        {
            // Stays null for any source type without a case below, and that null becomes the
            // caller's TargetIds.
            IEnumerable<string> ids = null;

            var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);

            switch (sourceType)
            {
                case ReportSourceType.Group:
                    // Group and view ids are read as numbers and turned into strings. The ToString
                    // projection is deferred, so it runs when the caller enumerates the result.
                    ids = dbController.Select(queryProvider.TertiaryColumnFormat(), parameters, ReportReaderMapper.ReadViewIdsList)
                        .Select(intId => intId.ToString());
                    break;
                case ReportSourceType.View:
                    ids = dbController.Select(queryProvider.TertiaryColumnText(), parameters, ReportReaderMapper.ReadViewIds)
                        .Select(intId => intId.ToString());
                    break;
                case ReportSourceType.Device:
                    // Device and account ids are read as strings and returned as the reader gives
                    // them.
                    ids = dbController.Select(queryProvider.SecondaryColumnText(), parameters, ReportReaderMapper.ReadDeviceIds);
                    break;
                case ReportSourceType.Account:
                    ids = dbController.Select(queryProvider.SecondaryColumnFormat(), parameters, ReportReaderMapper.ReadAccountIds);
                    break;
            }

            return ids;
        }

        private IEnumerable<string> GetTemplateReceipents(IDbController dbController, int templateId)
        {
            // The parameter is built by hand under the name "id", which the ListText query
            // expects, not through ReportParameterHelper.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter("id", templateId)
            };

            // The explicit Func picks the SelectMultiple overload. ToArray materializes the
            // recipients while the caller's controller is still open.
            return dbController.SelectMultiple(queryProvider.ListText(), parameters,
                new Func<IDataReader, string>(ReportReaderMapper.ReadRecipient)).ToArray();
        }

        private IEnumerable<string> GetCommonReportTargets(IDbController dbController, int templateId)
        {
            var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, templateId);

            // Shares the query text and reader of the Account case in GetTargets, so both return
            // the same id set for a template.
            return dbController.Select(queryProvider.SecondaryColumnFormat(), parameters, ReportReaderMapper.ReadDeviceIds);
        }

        private void InsertTargets(IDbController dbController, int id, ReportSourceType type, IEnumerable<string> ids, IEnumerable<string> deviceIds = null)
        {
            // Only the Account case uses deviceIds, and it needs them paired with the account ids.
            // A type with no case inserts nothing.
            switch (type)
            {
                case ReportSourceType.Group:
                    InsertDeviceGroupsTargets(dbController, id, ids);
                    break;
                case ReportSourceType.View:
                    InsertDeviceViewsTargets(dbController, id, ids);
                    break;
                case ReportSourceType.Device:
                    InsertDevicesTargets(dbController, id, ids);
                    break;
                case ReportSourceType.Account:
                    InsertAccountsTargets(dbController, id, ids, deviceIds);
                    break;
            }
        }

        /// <summary>
        /// The transaction is committed only when every insert succeeds; after a failure nothing
        /// is committed and the exception then propagates. Batching only splits the ids into groups;
        /// each id is still one command execution.
        /// </summary>
        private void InsertDevicesTargets(IDbController dbController, int id, IEnumerable<string> ids)
        {
            dbController.BeginTransaction();
            // The batch size is the database's maximum parameter count. For example, a limit of
            // 100 with 250 ids gives batches of 100, 100 and 50, and still 250 executions.
            var idsPerRuns = ids.Batch(BaseUnlimitedHelper.GetMaximumParameters(dbController.GetDatabaseName()))
                .Select(x => x.ToArray());

            // One command is prepared, and only the device id value changes between executions.
            var deviceIdParam = dbController.CreateParameter("deviceId", DBNull.Value);
            var command = dbController.CreateCommand(queryProvider.LatestSortFormat(),
                dbController.CreateParameter("templateId", id),
                deviceIdParam);

            foreach (var idsPerRun in idsPerRuns)
            {
                foreach (string entityId in idsPerRun)
                {
                    deviceIdParam.Value = entityId;
                    command.ExecuteNonQuery();
                }
            }

            dbController.Commit();
        }

        /// <summary>
        /// Exceptions here are logged and rethrown, and nothing is committed unless every insert
        /// succeeds. A non-numeric id
        /// throws in int.Parse during enumeration, which is handled here as well.
        /// </summary>
        private void InsertDeviceViewsTargets(IDbController dbController, int id, IEnumerable<string> ids)
        {
            try
            {
                dbController.BeginTransaction();
                // Parsing is lazy, so a bad id throws only when its batch is enumerated, after
                // earlier ids have been inserted. For example, "5" then "x" inserts 5, then throws
                // inside the loop.
                var idsPerRuns = ids.Select(int.Parse)
                    .Batch(BaseUnlimitedHelper.GetMaximumParameters(dbController.GetDatabaseName()))
                    .Select(x => x.ToArray());

                // The view id is bound as an int, matching the parsed values.
                var viewIdParam = dbController.CreateParameter("viewId", DBNull.Value);
                var command = dbController.CreateCommand(queryProvider.SchedulePeriodText(),
                    dbController.CreateParameter("templateId", id),
                    viewIdParam);

                foreach (var idsPerRun in idsPerRuns)
                {
                    foreach (int entityId in idsPerRun)
                    {
                        viewIdParam.Value = entityId;
                        command.ExecuteNonQuery();
                    }
                }

                dbController.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged with its full details and then rethrown unchanged, so
                // callers still see the failure.
                Logger.LogError($"InsertTemplateViewsTargets() has failed. Exception details: {ex}");
                throw;
            }
        }

        /// <summary>
        /// Accounts and devices are paired by position through Zip on both the batch level and the
        /// id level. Lists of different lengths silently drop the extra items, and a null deviceIds
        /// throws before any insert. As with device targets, nothing is committed unless every
        /// insert succeeds.
        /// </summary>
        private void InsertAccountsTargets(IDbController dbController, int id, IEnumerable<string> ids, IEnumerable<string> deviceIds)
        {
            dbController.BeginTransaction();

            // Both lists are cut with the same batch size, so the k-th account batch and the k-th
            // device batch cover the same positions.
            var accountIdsPerRuns = ids.Batch(BaseUnlimitedHelper.GetMaximumParameters(dbController.GetDatabaseName()))
                .Select(x => x.ToArray());

            var deviceIdsPerRuns = deviceIds.Batch(BaseUnlimitedHelper.GetMaximumParameters(dbController.GetDatabaseName()))
                .Select(x => x.ToArray());

            var deviceIdParam = dbController.CreateParameter("deviceId", DBNull.Value);
            var accountIdParam = dbController.CreateParameter("accountId", DBNull.Value);

            var command = dbController.CreateCommand(queryProvider.SchedulePeriodFormat(),
                dbController.CreateParameter("templateId", id),
                deviceIdParam,
                accountIdParam);

            // For example, accounts [a1, a2, a3] with devices [d1, d2] write the pairs (a1, d1)
            // and (a2, d2). The third account gets no row.
            foreach ((string[] accountIdsPerRun, string[] deviceIdsPerRun) in accountIdsPerRuns.Zip(deviceIdsPerRuns))
            {
                foreach ((string accountId, string deviceId) in accountIdsPerRun.Zip(deviceIdsPerRun))
                {
                    // Both values are set before each execution. The template id parameter stays
                    // fixed for the whole run.
                    accountIdParam.Value = accountId;
                    deviceIdParam.Value = deviceId;
                    command.ExecuteNonQuery();
                }
            }

            dbController.Commit();
        }

        /// <summary>
        /// Groups use the same view-id parameter name as views but a different statement. Failures
        /// are logged under another method's name and rethrown, and nothing is committed.
        /// </summary>
        private void InsertDeviceGroupsTargets(IDbController dbController, int id, IEnumerable<string> ids)
        {
            try
            {
                dbController.BeginTransaction();
                // As with views, int.Parse runs lazily while the loop enumerates, so a non-numeric
                // id fails part way through the inserts.
                var idsPerRuns = ids.Select(int.Parse).Batch(BaseUnlimitedHelper.GetMaximumParameters(dbController.GetDatabaseName()))
                    .Select(x => x.ToArray());

                var viewIdParam = dbController.CreateParameter("viewId", DBNull.Value);
                // The ZoneLabelText statement is what tells group targets apart from view targets,
                // which use the same parameters.
                var command = dbController.CreateCommand(queryProvider.ZoneLabelText(),
                    dbController.CreateParameter("templateId", id),
                    viewIdParam);

                foreach (var idsPerRun in idsPerRuns)
                {
                    foreach (int entityId in idsPerRun)
                    {
                        viewIdParam.Value = entityId;
                        command.ExecuteNonQuery();
                    }
                }

                dbController.Commit();
            }
            catch (Exception ex)
            {
                Logger.LogError($"InsertTemplateAccountViewTargets() has failed. Exception details: {ex}");
                throw;
            }
        }

        private void DeleteTargets(IDbController dbController, int reportId)
        {
            // Runs on the caller's controller and removes every target row for the template with
            // the FilterFormat statement.
            var parameters = ReportParameterHelper.CreateTemplateIdParams(dbController, reportId);
            dbController.ExecuteNonQuery(queryProvider.FilterFormat(), parameters);
        }

        ////////////////// USAGE /////////////////
        public ReportPage GetReports(GetReportRequest request, string locale)
        {
            // Filter constraints are built from the request, then turned into parameters. The page
            // query and the count query share those parameters and the sort column.
            ReportPage reportPage = new ReportPage();

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // CreateFilterParams sets this through its out parameter before either query text
                // is built.
                string sortColumnName = null;
                var filterConditions = ReportQueryBuilder.BuildFilterConstraints(request.SearchColumns, request.Conditions, request.SearchValues, request.MatchAllCriteria, locale);
                var parameters = ReportParameterHelper.CreateFilterParams(dbController, filterConditions, request.MatchAllCriteria, locale, out sortColumnName);
                string getReportsQuery = queryProvider.BuildReportListQuery(request, sortColumnName, locale);
                // The page rows are read first. The count query then runs with the same parameter
                // array.
                reportPage.Reports = dbController.Select(getReportsQuery, parameters, ReportReaderMapper.ReadReports);

                string getReportsTotalCountQuery = queryProvider.BuildReportCountQuery(request, sortColumnName, locale);
                reportPage.TotalCount = dbController.Select(getReportsTotalCountQuery, parameters, ReportReaderMapper.ReadTotalCount);
            }

            return reportPage;
        }

        public int GetReportsCount()
        {
            int totalCount;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Takes no parameters and returns one total from the CountFormat query.
                totalCount = dbController.Select(queryProvider.CountFormat(), ReportReaderMapper.ReadTotalCount);
            }

            return totalCount;
        }

        public ReportDetails GetReportDetails(int id)
        {
            ReportDetails reportDetails = null;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The parameter name "report_id" is the one the LabelFormat query binds.
                var parameters = new IDbDataParameter[]
                    {
                        dbController.CreateParameter("report_id", id)
                    };

                // The result is whatever ReadReportDetails returns, so a missing report depends on
                // that reader.
                reportDetails =
                    dbController.Select(queryProvider.LabelFormat(), parameters, ReportReaderMapper.ReadReportDetails);
            }

            return reportDetails;
        }

        public bool ChangeReportPriority(IEnumerable<int> reportIds, ReportPriorityFlag priorityFlag)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All priority updates run in one transaction. An exception skips the commit and
                // propagates, so the method never returns false.
                dbController.BeginTransaction();

                // One command is prepared with the priority fixed. Only the report id changes for
                // each execution.
                var idParam = dbController.CreateParameter("report_id", DBNull.Value);
                var command = dbController.CreateCommand(
                    queryProvider.MessageText(),
                    idParam,
                    dbController.CreateParameter("priority_flag", priorityFlag)
                 );

                foreach (var reportId in reportIds)
                {
                    idParam.Value = reportId;

                    command.ExecuteNonQuery();
                }

                // With an empty id list, the transaction begins and commits with no statement, and
                // the method still returns true.
                dbController.Commit();
            }

            return true;
        }

        public int AddReport(ReportDetails report)
        {
            int id = 0;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ReportParameterHelper.CreateReportDetailParams(dbController, report);
                // The same unboxing rule as AddTemplate applies: the scalar must be a boxed int.
                id = (int)dbController.ExecuteScalar(queryProvider.MessageFormat(), parameters);
            }

            return id;
        }

        public bool DeleteReports(IEnumerable<int> reportIds)
        {
            int affectedRows = 0;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), reportIds.Count(), 1))
                {
                    IDbDataParameterForList dldListParams = BaseDbParamsHelper.CreateListParams(dbController, reportIds.Select(x => x.ToString()).ToArray(), "@report_ids", queryProvider.NameText(), null);
                    affectedRows = dbController.ExecuteNonQuery(dldListParams.Query, dldListParams.ParametersArray);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = reportIds.Select(x => new ItemWrapper<int>(x));
                    var unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.NameText(), ["@report_ids"]);
                    affectedRows = dbController.ExecuteNonQuery(unlimitedQuery);
                }
            }

            // True when at least one row was affected, not when all were. For example, three ids
            // with one matching row return true.
            return affectedRows > 0;
        }

        public bool DeleteReportsInFileStorage(IEnumerable<string> uniqueFileIds)
        {
            int affectedRows = 0;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), uniqueFileIds.Count(), 1))
                {
                    // The ids are already strings, so ToString leaves them as they are. The rest
                    // follows DeleteReports.
                    var dldListParams = BaseDbParamsHelper.CreateListParams(dbController, uniqueFileIds.Select(x => x.ToString()).ToArray(), "@unique_file_ids", queryProvider.OrderText(), null);

                    affectedRows = dbController.ExecuteNonQuery(dldListParams.Query, dldListParams.ParametersArray);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = uniqueFileIds.Select(x => new ItemWrapper<string>(x));
                    var unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.OrderText(), ["@unique_file_ids"]);
                    affectedRows = dbController.ExecuteNonQuery(unlimitedQuery);
                }
            }

            // As in DeleteReports, any positive row count returns true.
            return affectedRows > 0;
        }

        public void UpdatePredefinedReportNames(IDictionary<int, TemplateNames> reportNames)
        {
            // A null or empty map returns before any connection is opened.
            if (reportNames == null || !reportNames.Any())
            {
                return;
            }

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Each entry becomes one ZoneFormat update inside a single transaction, committed
                // after the last entry.
                dbController.BeginTransaction();
                foreach (var reportName in reportNames)
                {
                    var parameters = ReportParameterHelper.CreateReportRefParams(dbController,
                        reportName.Key,
                        reportName.Value.ReportName,
                        reportName.Value.TemplateName
                    );

                    dbController.ExecuteNonQuery(queryProvider.ZoneFormat(), parameters);
                }

                dbController.Commit();
            }
        }

        public IDictionary<int, TemplateNames> GetTemplateNames(IEnumerable<int> templateIds)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All ids go into one int parameter list for the SupplementalTextOne query, with
                // no parameter-limit check.
                var parameters = ReportParameterHelper.CreateIntListParams(dbController, templateIds, queryProvider.SupplementalTextOne());

                return dbController.Select(parameters.Query, parameters.ParametersArray, ReportReaderMapper.ReadTemplateNamesMap);
            }
        }

        public IDictionary<string, ReportDeviceInfo> GetReportDeviceInformation(IEnumerable<string> deviceIds)
        {
            // An empty input returns an empty dictionary without touching the database. The
            // sequence is enumerated again below for Count and the query.
            if (!deviceIds.Any())
            {
                return new Dictionary<string, ReportDeviceInfo>();
            }

            IDictionary<string, ReportDeviceInfo> reportDeviceInfo;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    // The within-limit branch uses DbParamBuilder, as the toner tuple query does.
                    // ReadReportDeviceInfoMap keys the result by device id.
                    var multipleReportDeviceParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queryProvider.SupplementalFormatOne());

                    reportDeviceInfo = dbController.Select(multipleReportDeviceParams.Query, multipleReportDeviceParams.ParametersArray,
                        ReportReaderMapper.ReadReportDeviceInfoMap);
                }
                else
                {
                    DataAccessUnlimitedHelper unlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedQueryParams = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string unlimitedQuery = unlimitedHelper.GetSelectUnlimitedQuery(unlimitedQueryParams, queryProvider.SupplementalFormatOne(), ["@deviceIds"]);

                    reportDeviceInfo = dbController.Select(unlimitedQuery, ReportReaderMapper.ReadReportDeviceInfoMap);
                }
            }

            return reportDeviceInfo;
        }

        public List<string> GetReportsUniqueFileIds(IEnumerable<int> reportIds)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All ids go into one "@report_ids" list with no parameter-limit check.
                var listParams = BaseDbParamsHelper.CreateListParams(dbController, reportIds.Select(x => x.ToString()).ToArray(),
                    "@report_ids", queryProvider.NameFormat(), null);

                // ToList materializes the ids before the return disposes the controller.
                var ids = dbController.Select(listParams.Query, listParams.ParametersArray, ReportReaderMapper.ReadUniqueFileIds).ToList();
                var logger = Logger;
                logger.LogDebug($"{nameof(GetReportsUniqueFileIds)}(): {ids?.Count} ids found");

                return ids;
            }
        }

        /////////////////////////// Custom report templates ///////////////////////////
        public List<CustomReportTemplate> GetCustomTemplates()
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ReadAll maps every row of the SupplementalFormatTwo query to a template, and the
                // count is logged at debug level.
                var customReportTemplates = dbController.Select(queryProvider.SupplementalFormatTwo(), CustomReportTemplateReader.ReadAll);
                var logger = Logger;
                logger.LogDebug($"{nameof(GetCustomTemplates)}(): {customReportTemplates?.Count} custom report templates found");
                return customReportTemplates;
            }
        }

        public CustomReportTemplate GetCustomTemplate(int customTemplateId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = CustomReportParameters.CreateIdParams(dbController, customTemplateId);

                // ReadSingle returns null when there is no match, and that null is the not-found
                // case handled next.
                var customTemplate = dbController.Select(queryProvider.SupplementalTextThree(), parameters, CustomReportTemplateReader.ReadSingle);
                if (customTemplate == null)
                {
                    Logger.LogError($"{nameof(GetCustomTemplate)}(): Unable to find a custom report template with ID = {customTemplateId}");
                    // A missing id is logged, then raised as NotFoundException instead of being
                    // returned as null.
                    throw new NotFoundException($"A custom report template with ID = {customTemplateId} is not found.");
                }

                return customTemplate;
            }
        }

        public List<int> GetTemplatesBasedOnCustomTemplate(int customTemplateId)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ReportParameterHelper.CreateCustomTemplateIdParams(dbController, customTemplateId);

                // Returns the ids of report templates that reference the custom template, and logs
                // their count.
                var reportTemplateIds = dbController.Select(queryProvider.SupplementalTextSix(), parameters, ReportReaderMapper.ReadTemplateIds);
                var logger = Logger;
                logger.LogDebug($"{nameof(GetTemplatesBasedOnCustomTemplate)}(): {reportTemplateIds?.Count} report templates found that are based on a custom report template with ID = {customTemplateId}");
                return reportTemplateIds;
            }
        }

        public int AddCustomTemplate(CustomReportTemplate customTemplate)
        {
            lock (_lock)
            {
                using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    // Convert.ToInt64 accepts whatever numeric type the count scalar comes back
                    // as.
                    var existingTemplatesCount = Convert.ToInt64(dbController.ExecuteScalar(queryProvider.SupplementalTextFive()));
                    Logger.LogDebug($"{nameof(AddCustomTemplate)}(): VELRITIX has {existingTemplatesCount} custom report templates");

                    // The limit is ten. With nine existing templates the add goes ahead; at ten or
                    // more it throws MaximimNumberReachedException before anything is inserted.
                    if (existingTemplatesCount >= 10)
                    {
                        Logger.LogError($"{nameof(AddCustomTemplate)}(): Maximum number of custom report templates is already reached");
                        throw new MaximimNumberReachedException("Maximum number of custom report templates is already reached.");
                    }

                    var namesParams = CustomReportParameters.CreateNameParams(dbController, customTemplate.Name);
                    // Any existing row with the same name blocks the add. Because of the lock, a
                    // second concurrent add in this process sees the first one's insert.
                    if (Convert.ToInt64(dbController.ExecuteScalar(queryProvider.SupplementalFormatFive(), namesParams)) > 0)
                    {
                        Logger.LogError($"{nameof(AddCustomTemplate)}(): A custom report template with name '{customTemplate.Name}' is already exists.");
                        throw new AlreadyExistException($"A custom report template with name '{customTemplate.Name}' is already exists.");
                    }

                    var parameters = CustomReportParameters.CreateCustomReportParams(dbController, customTemplate);
                    // Unlike the Convert calls above, this unboxing cast needs the scalar to be a
                    // boxed int.
                    var id = (int)dbController.ExecuteScalar(queryProvider.SupplementalFormatThree(), parameters);
                    Logger.LogDebug($"{nameof(AddCustomTemplate)}(): Added a custom report template: [{id}, '{customTemplate.Name}']");

                    return id;
                }
            }
        }

        public bool EditCustomTemplate(CustomReportTemplate customTemplate)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The stored template is read first, both to confirm it exists and to compare
                // names.
                var existingTemplateParams = CustomReportParameters.CreateIdParams(dbController, customTemplate.Id);
                var existingTemplate = dbController.Select(queryProvider.SupplementalTextThree(), existingTemplateParams, CustomReportTemplateReader.ReadSingle);
                if (existingTemplate == null)
                {
                    Logger.LogError($"{nameof(EditCustomTemplate)}(): Unable to find a custom report template with ID = {customTemplate.Id}");
                    throw new NotFoundException($"A custom report template with ID = {customTemplate.Id} is not found.");
                }

                // The name check runs only when the name changes, so saving under the same name
                // does not find itself as a duplicate. The comparison is ordinal, so renaming "A"
                // to "a" also runs the check.
                if (customTemplate.Name != existingTemplate.Name) // edit name
                {
                    Logger.LogDebug($"{nameof(EditCustomTemplate)}(): Edit name for template with ID = {customTemplate.Id}: previous name = '{existingTemplate.Name}', new name = '{customTemplate.Name}'");
                    var namesParams = CustomReportParameters.CreateNameParams(dbController, customTemplate.Name);
                    if (Convert.ToInt64(dbController.ExecuteScalar(queryProvider.SupplementalFormatFive(), namesParams)) > 0)
                    {
                        Logger.LogError($"{nameof(EditCustomTemplate)}(): A custom report template with name '{customTemplate.Name}' is already exists.");
                        throw new AlreadyExistException($"A custom report template with name '{customTemplate.Name}' is already exists.");
                    }
                }

                var parameters = CustomReportParameters.CreateCustomReportParams(dbController, customTemplate);
                // Every field from the model is written. This method takes no lock, unlike
                // AddCustomTemplate.
                var updatedRowsCount = dbController.ExecuteNonQuery(queryProvider.SupplementalTextFour(), parameters);
                Logger.LogDebug($"{nameof(EditCustomTemplate)}(): Updated a custom report template: [{customTemplate.Id}, '{customTemplate.Name}']. Affected rows = {updatedRowsCount}");

                // True only when exactly one row was updated. Zero or several affected rows return
                // false without throwing.
                return updatedRowsCount == 1;
            }
        }

        public bool DeleteCustomTemplates(IEnumerable<int> customTemplateIds)
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // All ids go into one "@ids" list with no parameter-limit check.
                var idsListParams = BaseDbParamsHelper.CreateListParams(dbController, customTemplateIds.Select(x => x.ToString()).ToArray(), "@ids", queryProvider.SupplementalFormatFour(), null);
                var affectedRows = dbController.ExecuteNonQuery(idsListParams.Query, idsListParams.ParametersArray);

                // Zero affected rows throw NotFoundException. For example, with ids [1, 2, 3], two
                // deleted rows log an error and return false, and three return true.
                if (affectedRows < 1)
                {
                    Logger.LogError($"{nameof(DeleteCustomTemplates)}(): Specified custom report templates can't be found.");
                    throw new NotFoundException("Specified custom report templates can't be found.");
                }
                else if (affectedRows != customTemplateIds.Count())
                {
                    Logger.LogError($"{nameof(DeleteCustomTemplates)}(): Unable to find some custom report templates to delete: deleted {affectedRows} templates, but expected {customTemplateIds.Count()} remplates to delete.");
                }
                else
                {
                    Logger.LogDebug($"{nameof(DeleteCustomTemplates)}(): Deleted custom report templates. Affected rows = {affectedRows}");
                }

                // Duplicate ids count twice here. For example, [4, 4] deletes one row, and 1
                // differs from 2, so the method returns false.
                return affectedRows == customTemplateIds.Count();
            }
        }
    }
}
