/*
 * Holds the outcome of a firmware upgrade operation: an overall status, optional server agent
 * details and an optional list of per-category results. One constructor builds the results by
 * parsing two colon-separated strings, one takes agent details without results, and one takes
 * both. All values are set once at construction and exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade;

public class FirmwareUpgradeResultModel
{
    private readonly OperationStatusInfo status;
    private readonly ServerAgentInfo? agentInfo;
    private readonly List<SubOperationResult>? results;

    /// <summary>
    /// AgentInfo stays null here, and Results is always a list, possibly empty.
    /// </summary>
    public FirmwareUpgradeResultModel(OperationStatusInfo status, string mergedCategories, string mergedVersions)
    {
        this.status = status;
        results = this.ParseSubOperationResults(status, mergedCategories, mergedVersions);
    }

    /// <summary>
    /// Results stays null with this constructor, so callers must handle null rather than an empty
    /// list.
    /// </summary>
    public FirmwareUpgradeResultModel(OperationStatusInfo status, ServerAgentInfo agentInfo)
    {
        this.status = status;
        this.agentInfo = agentInfo;
    }

    public FirmwareUpgradeResultModel(OperationStatusInfo status, List<SubOperationResult> results, ServerAgentInfo? agentInfo)
    {
        this.status = status;
        this.results = results;
        this.agentInfo = agentInfo;
    }

    public OperationStatusInfo Status => status;

    public ServerAgentInfo? AgentInfo => agentInfo;

    public List<SubOperationResult>? Results => results;

    /// <summary>
    /// Pairs categories with versions by position, and every result gets the same overall status.
    /// </summary>
    private List<SubOperationResult> ParseSubOperationResults(
        OperationStatusInfo status,
        string mergedCategories,
        string mergedVersions)
    {
        var subOperationResults = new List<SubOperationResult>();

        // An empty or whitespace-only input on either side yields an empty list rather than an
        // error.
        if (string.IsNullOrWhiteSpace(mergedCategories) || string.IsNullOrWhiteSpace(mergedVersions))
            return subOperationResults;

        // Empty segments are dropped, so "A::B" gives two categories, A and B.
        string[] categories = mergedCategories.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
        string[] versions = mergedVersions.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

        // Mismatched counts give an empty list, since positional pairing would be wrong.
        if (categories.Length != versions.Length)
            return subOperationResults;

        // For example, "A:B" with "1.0:2.0" gives results (A, 1.0) and (B, 2.0).
        subOperationResults.AddRange(categories.Select((t, i) => new SubOperationResult(t, versions[i], status)));

        return subOperationResults;
    }
}
