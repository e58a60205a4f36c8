/*
 * Holds group-list data: the max-* and fax-independent counts as ints, plus FieldDescriptions for
 * name, subname and membername, which stay null unless group-list defines them.
 */
namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    public class GroupModel
    {
        public FieldDescription Name { get; set; }
        public FieldDescription Subname { get; set; }
        public FieldDescription MemberName { get; set; }
        public int MaxEmail { get; set; }
        public int MaxFax { get; set; }
        public int MaxFtpSmb { get; set; }
        public int MaxIFax { get; set; }
        public int FaxIndependent { get; set; }
    }
}
