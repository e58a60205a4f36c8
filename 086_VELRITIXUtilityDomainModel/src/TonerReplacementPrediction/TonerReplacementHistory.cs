/*
 * Data contract tonerReplacementHistory holding a list of TonerReplacementMetrics.
 */
using System.Runtime.Serialization;
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerReplacementHistory")]
    public class TonerReplacementHistory
    {
        private List<TonerReplacementMetrics> replacmentMetrics;

        /// <summary>
        /// The wire name is replacementMetrics, while the property and the field are spelled
        /// ReplacmentMetrics. The list is null until set.
        /// </summary>
        [DataMember(Name = "replacementMetrics")]
        public List<TonerReplacementMetrics> ReplacmentMetrics
        {
            get
            {
                return this.replacmentMetrics;
            }
            set
            {
                this.replacmentMetrics = value;
            }
        }
    }
}
