/*
 * Pairs optional server agent details with a flag showing whether extraction started.
 */
namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade;

public class StartServerAgentInfo
{
    public ServerAgentInfo? ServerAgentInfo { get; set; }

    public bool IsExtractionStarted { get; set; }
}
