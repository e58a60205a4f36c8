/*
 * Provides the parameter-count caps shared by the helpers below, with Firebird capped lower than
 * every other database. Also declares the contract for turning a set of values into a subquery
 * that replaces named placeholders in SQL text.
 */
using OBROVIK.Utility.Ioc.Attribute.Decorator.Service;
using System.Collections.Generic;
using System.Text.Json;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data.Common;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.Data.Helpers;

public abstract class BaseUnlimitedHelper
{
    internal const int DefaultParametersNumber = 500;
    public const int MaximumParametersNumberFirebird = 200;
    internal static readonly int DefaultRowBatchSize = 66;
    internal static int GetMaximumParameters(DatabaseName databaseName)
    {
        return databaseName == DatabaseName.Firebird
            ? MaximumParametersNumberFirebird
            : DefaultParametersNumber;
    }

    internal static bool IsWithinParameterLimit(DatabaseName databaseName, int numberOfParamaters, int numberOfParametersPerOneQueryElement = 1)
    {

        // Divides the cap by the parameters used per element (integer division) and requires
        // strict less-than. For example, Firebird with 5 per element gives 200/5 = 40, so 39
        // elements pass and 40 fail.
        return databaseName == DatabaseName.Firebird
            ? numberOfParamaters < (MaximumParametersNumberFirebird / numberOfParametersPerOneQueryElement)
            : numberOfParamaters < (DefaultParametersNumber / numberOfParametersPerOneQueryElement);
    }

    public abstract string GetSelectUnlimitedQuery<T>(
        IEnumerable<T> parameters,
        string query,
        string[] replaceableParameters
        = null)
        where T : class;

    /// <summary>
    /// The same for one replaceable parameter name.
    /// </summary>
    public string GetSelectUnlimitedQuery<T>(IEnumerable<T> parameters, string query, string replaceableParameter)
        where T : class
    {
        return GetSelectUnlimitedQuery(parameters, query, new[] { replaceableParameter });
    }
}
