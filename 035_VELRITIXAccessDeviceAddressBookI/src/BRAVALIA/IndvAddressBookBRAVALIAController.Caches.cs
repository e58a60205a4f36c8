using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    // The queues that Add/Edit/Remove fill and Submit drains, and the per-submit state. The parts
    // read them under the names of CleanIndvChaches (cacheAddPersonals, ...).

    /// <summary>
    /// Users (departments) queued for adding at the next Submit.
    /// </summary>
    private readonly List<IndvAddressValue> cacheAddIndvEntries = new List<IndvAddressValue>();

    /// <summary>
    /// Users queued for writing at the next Submit.
    /// </summary>
    private readonly List<IndvAddressValue> cacheEditIndvEntries = new List<IndvAddressValue>();

    /// <summary>
    /// Ids of the users queued for removal at the next Submit.
    /// </summary>
    private readonly List<int> cacheRemoveIndvEntries = new List<int>();

    /// <summary>
    /// Personal addresses queued for adding.
    /// </summary>
    private readonly List<IndvPersonalAddressValue> cacheAddPersonals = new List<IndvPersonalAddressValue>();

    /// <summary>
    /// Personal addresses queued for writing.
    /// </summary>
    private readonly List<IndvPersonalAddressValue> cacheEditPersonals = new List<IndvPersonalAddressValue>();

    /// <summary>
    /// Personal addresses queued for removal, by owning user.
    /// </summary>
    private readonly Dictionary<int, List<IndvPersonalAddressValue>> cacheRemovePersonals = new Dictionary<int, List<IndvPersonalAddressValue>>();

    /// <summary>
    /// Group addresses queued for adding.
    /// </summary>
    private readonly List<IndvGroupAddressValue> cacheAddGroups = new List<IndvGroupAddressValue>();

    /// <summary>
    /// Group addresses queued for writing.
    /// </summary>
    private readonly List<IndvGroupAddressValue> cacheEditGroups = new List<IndvGroupAddressValue>();

    /// <summary>
    /// Group addresses queued for removal, by owning user.
    /// </summary>
    private readonly Dictionary<int, List<IndvGroupAddressValue>> cacheGroupEntries = new Dictionary<int, List<IndvGroupAddressValue>>();

    /// <summary>
    /// The other lists CleanIndvChaches empties; nothing else fills them.
    /// </summary>
    private readonly List<int> cacheRemoveAddBookEntries = new List<int>();

    private readonly List<int> cacheRemoveRecords = new List<int>();

    private readonly List<IndvGroupAddressValue> cacheRemoveGroups = new List<IndvGroupAddressValue>();

    private readonly List<IndvGroupAddressValue> cacheRemoveGroupEntries = new List<IndvGroupAddressValue>();

    private readonly List<IndvGroupAddressValue> cacheEditGroupEntries = new List<IndvGroupAddressValue>();

    private readonly List<IndvGroupAddressValue> cacheAddGroupEntries = new List<IndvGroupAddressValue>();

    /// <summary>
    /// Set by CancelSubmit; the read and submit loops stop when they see it.
    /// </summary>
    private volatile bool cancelRequested;

    /// <summary>
    /// Free local address numbers per user, taken in order by the adds of one Submit (index freeLocalNumberIndex).
    /// </summary>
    private Dictionary<int, List<int>> freeLocalNumbers = new Dictionary<int, List<int>>();

    private int freeLocalNumberIndex;

    /// <summary>
    /// Free user numbers, taken in order by the user adds of one Submit (index freeUserNumberIndex).
    /// </summary>
    private List<int> freeUserNumbers = new List<int>();

    private int freeUserNumberIndex;

    /// <summary>
    /// The last number ConvertID / ConvertIDToLocal gave.
    /// </summary>
    private int lastConvertedId;

    /// <summary>
    /// Whether a result reported since ClearAddressBook began failed, and the first failure's text.
    /// </summary>
    private bool error;

    private string errorText;

    /// <summary>
    /// False while ClearAddressBook runs, which holds back the per-entry result events.
    /// </summary>
    private bool isEventActive = true;
}
