/*
 * Declares listing and looking up cluster instances, adding one, recording its last report time,
 * and halting a set of instances. HaltInstance's restart flag defaults to false, and that default
 * is compiled into each call that leaves it out.
 */
using OBROVIK.Utility.DomainModel.Clustering;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract;

public interface IClusteringDataAccess
{
    IEnumerable<InstanceInfo> GetInstanceList();
    IEnumerable<InstanceInfo> GetInstanceInfo(IEnumerable<string> instanceIds);
    bool HaltInstance(IEnumerable<string> instanceIds, bool restart = false);
    void AddInstance(InstanceInfo info);
    bool UpdateLastReportTime(string instanceId);
}
