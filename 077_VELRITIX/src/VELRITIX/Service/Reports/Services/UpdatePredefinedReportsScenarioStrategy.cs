using System;
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.UpdateDBLocalization.Abstract;

namespace VELRITIX.Service.Reports.Services
{
    /// <summary>
    /// Replaces the stored names of built-in reports with the current language's text, but only
    /// where a name still equals the English text, so user-edited names are kept.
    /// </summary>
    internal class UpdatePredefinedReportsScenarioStrategy : UpdateLocalizationScenarioStrategy<TemplateNames>
    {
        private IReportsDataAccess reportDataAccess { get { return lazyReportDataAccess.Value; } }

		private readonly Lazy<IReportsDataAccess> lazyReportDataAccess = IoC.Instance().GetLazy<IReportsDataAccess>();

		internal UpdatePredefinedReportsScenarioStrategy() : base()
        {
            LocalizationKeys.Add((int)PredefinedReportsEnum.DeviceCounters, "LBL_REPORTS_PREDEFINED_DEVICECOUNTERS");
            LocalizationKeys.Add((int)PredefinedReportsEnum.DeviceProperties, "LBL_REPORTS_PREDEFINED_DEVICEPROPERTIES");
            LocalizationKeys.Add((int)PredefinedReportsEnum.ErrorCounts, "LBL_REPORTS_PREDEFINED_ERRORCOUNTS");
            LocalizationKeys.Add((int)PredefinedReportsEnum.Consumables, "LBL_REPORTS_PREDEFINED_CONSUMABLES");
        }

        protected override bool TryGetUpdatedModel(KeyValuePair<int, TemplateNames> oldModelFromDb, out TemplateNames newModel)
        {
            var enLocalizedText = base.GetLocalizedString(oldModelFromDb.Key, enLocalizer);
            var templateNames = oldModelFromDb.Value;

            // Each name is checked on its own: if only the template name still matches English,
            // only it is replaced and the report name is copied unchanged.
            var needsUpdate = templateNames.ReportName == enLocalizedText || templateNames.TemplateName == enLocalizedText;
            if (!needsUpdate)
            {
                newModel = null;
                // Returns false with a null model, so callers must check the result before using
                // it.
                return needsUpdate;
            }
            // A null localizer here gets the text in the current language, not English.
            var localizedText = base.GetLocalizedString(oldModelFromDb.Key, null);

            newModel = new TemplateNames
            {
                ReportName = templateNames.ReportName == enLocalizedText ? localizedText : templateNames.ReportName,
                TemplateName = templateNames.TemplateName == enLocalizedText ? localizedText : templateNames.TemplateName,
            };
            return needsUpdate;
        }
    }
}
