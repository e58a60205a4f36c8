/*
 * Holds a map from integer key to lists of strings together with a Condition that defaults to OR.
 * The parameterless constructor starts with an empty map, while the other keeps the caller's map,
 * which may be null.
 */
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public class EnabledConstraint
    {
        public EnabledConstraint()
        {
            CondType = Condition.OR;
            Dependents = new Dictionary<int, List<string>>();
        }

        public EnabledConstraint(Dictionary<int, List<string>> dependency, Condition type = Condition.OR)
        {
            CondType = type;
            Dependents = dependency;
        }

        public Condition CondType { get; set; }

        public Dictionary<int, List<string>> Dependents { get; set; }
    }
}
