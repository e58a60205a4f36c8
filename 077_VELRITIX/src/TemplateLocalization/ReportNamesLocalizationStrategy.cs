/*
 * Updates the stored name and description text of predefined report templates when the language
 * changes. The constructor registers a localization key for each of template ids 1 to 4.
 * TryGetUpdatedModel compares one stored row's names with that id's English text and builds a
 * localized replacement only when at least one name still matches.
 */
namespace TemplateLocalization;

using System;
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.UpdateDBLocalization.Abstract;
using OBROVIK.Utility.Ioc;

/// <summary>
/// Provides a mechanism for updating predefined reports name and description when language changes.
/// </summary>
internal class ReportNamesLocalizationStrategy : UpdateLocalizationScenarioStrategy<TemplateNames>
{
    private readonly Lazy<IReportsDataAccess> _reportsDataAccess = IoC.Instance().GetLazy<IReportsDataAccess>();

    /// <summary>
    /// Initialize a new instance of the <see cref="ReportNamesLocalizationStrategy"/> with the specified parameters.
    /// </summary>
    internal ReportNamesLocalizationStrategy()
        => InitializeLocalizationKeys();

    /// <inheritdoc/>
    protected override bool TryGetUpdatedModel(KeyValuePair<int, TemplateNames> oldModelFromDb, out TemplateNames newModel)
    {
        #region Local Predefined Template Names

        var enTemplateDescription = GetLocalizedString(oldModelFromDb.Key, enLocalizer);

        #endregion

        var oldModel = oldModelFromDb.Value;

        // A row is updated only if at least one of its names still equals the English default
        // text.
        var shouldUpdate = oldModel.ReportName == enTemplateDescription
            || oldModel.TemplateName == enTemplateDescription;

        if (!shouldUpdate)
        {
            // No model is built when nothing matches, so callers must check the false result
            // before using newModel.
            newModel = null!;
            return shouldUpdate;
        }

        #region Localized Predefined Template Names

        // The localized text is looked up only after the match check passes, using a null
        // localizer instead of enLocalizer.
        var localizedTemplateDescription = GetLocalizedString(oldModelFromDb.Key, null);

        #endregion

        // Each name is replaced on its own. If only ReportName equals the English text, only
        // ReportName is localized and TemplateName is copied as it is. No other properties are set
        // on the new model.
        newModel = new TemplateNames
        {
            ReportName = oldModel.ReportName == enTemplateDescription ? localizedTemplateDescription : oldModel.ReportName,
            TemplateName = oldModel.TemplateName == enTemplateDescription ? localizedTemplateDescription : oldModel.TemplateName
        };

        return shouldUpdate;
    }

    private void InitializeLocalizationKeys()
    {
        // These ids are the values that reach GetLocalizedString as oldModelFromDb.Key.
        LocalizationKeys.Add(1, "LBL_REPORTS_PREDEFINED_DEVICECOUNTERS");
        LocalizationKeys.Add(2, "LBL_REPORTS_PREDEFINED_DEVICEPROPERTIES");
        LocalizationKeys.Add(3, "LBL_REPORTS_PREDEFINED_ERRORCOUNTS");
        LocalizationKeys.Add(4, "LBL_REPORTS_PREDEFINED_CONSUMABLES");
    }
}
