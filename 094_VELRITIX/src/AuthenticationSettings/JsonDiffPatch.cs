/*
 * Declares a contract that checks an XML document against a submit model and turns a submit model
 * into a string-keyed XML document, plus an enumeration of submit categories.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;

namespace AuthenticationSettings
{
    interface ISubmitDocumentMapper
    {
        bool ValidateDocument(XDocument document, VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit.SubmitModel model);
        global::System.Collections.Generic.KeyValuePair<string, XDocument> ToKeyedDocument(VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit.SubmitModel model);
        string Name { get; }
    }



    /// <summary>
    /// Values are implicit and sequential from zero, so each base variant is even and its alternate
    /// is the next odd number, e.g. VariantA is 0, VariantAAlternate is 1 and VariantR is 34;
    /// inserting a member shifts every later value.
    /// </summary>
    enum SubmitCategory
    {
        VariantA,
        VariantAAlternate,
        VariantB,
        VariantBAlternate,
        VariantC,
        VariantCAlternate,
        VariantD,
        VariantDAlternate,
        VariantE,
        VariantEAlternate,
        VariantF,
        VariantFAlternate,
        VariantG,
        VariantGAlternate,
        VariantH,
        VariantHAlternate,
        VariantI,
        VariantIAlternate,
        VariantJ,
        VariantJAlternate,
        VariantK,
        VariantKAlternate,
        VariantL,
        VariantLAlternate,
        VariantM,
        VariantMAlternate,
        VariantN,
        VariantNAlternate,
        VariantO,
        VariantOAlternate,
        VariantP,
        VariantPAlternate,
        VariantQ,
        VariantQAlternate,
        VariantR,
    }
}
