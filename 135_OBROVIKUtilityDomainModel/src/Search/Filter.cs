using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// One search criterion: a column (of the column enum <typeparamref name="T"/>), a condition
    /// and the value compared against.
    /// </summary>
    [DataContract(Name = "filter")]
    public class Filter<T>
    {
        [DataMember(Name = "property")]
        public T Property { get; set; }

        [DataMember(Name = "condition")]
        public Condition Condition { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
