/*
 * Derives each AccountModel in two stages: first the raw attributes of the matching XML entry,
 * then the computed counters, flags and media lists. GetAcconutModel is the entry point; on a
 * cache miss it calls GetAccountModel. That method finds the first entry whose name attribute
 * equals the requested name, copies the entry's attributes onto a new model, then runs the two
 * Set_ helpers and sets the source and destination flags. The instance fields mfp, caption,
 * isColor, mediaType and mediaSize carry values from the attribute reading to the helpers, and are
 * reset at the start of each lookup. Init must run first, or lookups throw
 * HandlerNotInitedException.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using VELRITIX.AccessDevice.AccountController.Exceptions;

namespace VELRITIX.AccessDevice.AccountController.ModelHandling
{
    /// <summary>
    /// Reads the "model-list" section of Conf/AccountModelGroup.xml and builds an AccountModel for
    /// each name asked for. Results are memoised by exact, case-sensitive model name.
    /// </summary>
    public class AccountModelGroupHandler : BaseHandler
    {
        /// <summary>
        /// model-list must be the document element, because both CheckModel and GetAccountModel
        /// select it relative to the document node.
        /// </summary>
        const string elementModelList = "model-list";
        const string attrModelName = "name";
        const string attrMaxAccount = "maxaccount";
        const string attrCaption = "caption";
        /// <summary>
        /// Its value goes through Enum.Parse, so it must be a DeviceGenerations member name or
        /// number, or the lookup throws.
        /// </summary>
        const string attrDeviceType = "modeltype";
        const string attrModelGroup = "modelgroup";
        const string attrMFP = "MFP";
        const string attrColor = "color";
        const string attrSingleColor = "singlecolor";
        /// <summary>
        /// mediatype and mediasize hold numeric codes, not names; Set_SupportList_Medias turns each
        /// code into a list of the names declared below.
        /// </summary>
        const string attrMediaType = "mediatype";
        const string attrMediaSize = "mediasize";
        const string attrMaxFaxPort = "maxfaxport";
        const string attrJobAccountAccess = "jobaccountaccess";
        const string attrDetailedCountersSupport = "detailedcounterssupport";
        const string attrMediaCounters = "mediacounters";
        const string attrMaxCounter = "maxcounter";
        /// <summary>
        /// Counter names that Set_Supportlist_balance puts into Supportlist_balance, in the order
        /// that method adds them.
        /// </summary>
        const string counterName_TotalPrint = "TotalPrint";
        const string counterName_TotalFullColorPrint = "TotalFullColorPrint";
        const string counterName_TotalMonoColorPrint = "TotalMonoColorPrint";
        const string counterName_CopyTotal = "CopyTotal";
        const string counterName_CopyFullColor = "CopyFullColor";
        const string counterName_CopyMonoColor = "CopyMonoColor";
        const string counterName_PrinterTotal = "PrinterTotal";
        const string counterName_PrinterFullColor = "PrinterFullColor";
        const string counterName_ScanOther = "ScanOther";
        const string counterName_ScanTotal = "ScanTotal";
        const string counterName_FaxSend = "FaxSend";
        /// <summary>
        /// Despite the mediatype_ prefix, these size names are what Set_SupportList_Medias adds to
        /// Media_Size.
        /// </summary>
        const string mediatype_none = "NONE";
        const string mediatype_a3 = "A3";
        const string mediatype_a4 = "A4";
        const string mediatype_a5 = "A5";
        const string mediatype_b4 = "B4";
        const string mediatype_b5 = "B5";
        const string mediatype_ledger = "LEDGER";
        const string mediatype_letter = "LETTER";
        const string mediatype_legal = "LEGAL";
        const string mediatype_statement = "STATEMENT";
        const string mediatype_folio = "FOLIO";
        const string mediatype_unknown = "Unknown";
        /// <summary>
        /// Media type names. Every media type list starts with ALL and ends with CUSTOM1 to
        /// CUSTOM8.
        /// </summary>
        const string mediatype_all = "ALL";
        const string mediatype_plain = "PLAIN";
        const string mediatype_transparency = "TRANSPARENCY";
        const string mediatype_preprinted = "PREPRINTED";
        const string mediatype_labels = "LABELS";
        const string mediatype_bond = "BOND";
        const string mediatype_recycle = "RECYCLE";
        const string mediatype_vellum = "VELLUM";
        const string mediatype_rough = "ROUGH";
        const string mediatype_letterhead = "LETTERHEAD";
        const string mediatype_color = "COLOR";
        const string mediatype_prepunched = "PREPUNCHED";
        const string mediatype_envelope = "ENVELOPE";
        const string mediatype_cardstock = "CARDSTOCK";
        const string mediatype_coated = "COATED";
        const string mediatype_index_tab_dividers = "INDEX_TAB_DIVIDERS";
        const string mediatype_2ndside = "_2ND_SIDE";
        const string mediatype_thick = "THICK";
        const string mediatype_high_quality = "HIGH_QUALITY";
        const string mediatype_custom1 = "CUSTOM1";
        const string mediatype_custom2 = "CUSTOM2";
        const string mediatype_custom3 = "CUSTOM3";
        const string mediatype_custom4 = "CUSTOM4";
        const string mediatype_custom5 = "CUSTOM5";
        const string mediatype_custom6 = "CUSTOM6";
        const string mediatype_custom7 = "CUSTOM7";
        const string mediatype_custom8 = "CUSTOM8";
        const string mediatype_thin_paper = "THIN_PAPER";

        /// <summary>
        /// An entry is stored only after GetAccountModel returns. A lookup that throws a parse
        /// error therefore leaves nothing cached, and the same name is read again on the next call.
        /// </summary>
        Dictionary<string, AccountModel> accountModels = null;
        /// <summary>
        /// These hold values of the lookup in progress and are shared between GetAccountModel and
        /// Set_Supportlist_balance, which reads caption from here rather than from a parameter.
        /// </summary>
        bool mfp;
        bool caption;
        bool isColor;
        /// <summary>
        /// Numeric media codes of the current entry. 0 means the attribute was absent, and
        /// Set_SupportList_Medias then adds nothing.
        /// </summary>
        uint mediaType;
        uint mediaSize;

        /// <summary>
        /// The file name must be set here, before Init runs, because the base Init joins it to the
        /// assembly folder. The cache starts empty.
        /// </summary>
        public AccountModelGroupHandler()
        {
            accountModels = new Dictionary<string, AccountModel>();
            HANDLER_FILENAME = System.IO.Path.Combine("Conf", "AccountModelGroup.xml");
        }

        /// <summary>
        /// Answers whether the loaded XML has a model-list child whose name attribute equals
        /// modeName. It neither builds nor caches a model, and it throws HandlerNotInitedException
        /// before Init.
        /// </summary>
        public bool CheckModel(string modeName)
        {
            if (document == null)
            {
                // Always throws, so the XPath query below never runs on a null document.
                ThrowNotInitedException(this);
            }

            // An entry of the model list named so, as GetAccountModel matches it.
            return document.SelectSingleNode(
                string.Format("{0}/*[@{1}='{2}']", elementModelList, attrModelName,
                modeName
                )) != null;
        }

        /// <summary>
        /// Returns the cached model when the name was seen before; otherwise it reads the model
        /// once and keeps it. A name with no matching entry is cached as a model that carries only
        /// ModelName and default values, and a missing model-list caches null; nothing here removes
        /// either. The same object is returned on every call, so changes a caller makes to it show
        /// in later lookups of that name.
        /// </summary>
        public AccountModel GetAcconutModel(string modelName)
        {
            if (!accountModels.ContainsKey(modelName))
            {
                // GetAccountModel runs only on a miss, so its XML walk and derived lists are built
                // once per distinct name.
                accountModels[modelName] = GetAccountModel(modelName);
            }

            return accountModels[modelName];
        }

        /// <summary>
        /// Returns null only when the document has no model-list element. Otherwise it returns a
        /// new model, which keeps every default except ModelName when no entry matches. Bad
        /// attribute values throw Convert or Enum.Parse exceptions out to the caller.
        /// </summary>
        private AccountModel GetAccountModel(string modelName)
        {
            AccountModel model = null;

            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            XmlNode modelList = document.SelectSingleNode(elementModelList);
            if (modelList != null)
            {
                // The model carries the requested name even when no entry matches it.
                model = new AccountModel();
                model.ModelName = modelName;
                // The flags read below start anew, so a model lacking an attribute takes none of the
                // model looked up before.
                mfp = caption = isColor = false;
                mediaType = mediaSize = 0;

                // Entries are compared in document order, and the loop breaks on the first match,
                // so a later entry with the same name is ignored.
                foreach (XmlNode modelNode in modelList.ChildNodes)
                {
                    // Plain string equality, so the match is ordinal and case-sensitive.
                    if (modelNode.Attributes[attrModelName].Value
                        == modelName)
                    {
                        // Every attribute below is optional. When one is absent, the model
                        // property keeps its default: 0, false, null or Unknown.
                        XmlAttribute maxAccountAttri = modelNode.Attributes[attrMaxAccount];
                        if (maxAccountAttri != null)
                        {
                            // Convert.ToInt32 throws FormatException for a non-number and
                            // OverflowException outside the int range. Either one ends the lookup.
                            model.MaxAccount = Convert.ToInt32(maxAccountAttri.Value);
                        }

                        XmlAttribute captionAttri = modelNode.Attributes[attrCaption];
                        if (captionAttri != null)
                        {

                            // Convert.ToBoolean accepts true or false in any letter case and
                            // throws FormatException for anything else. The value is also kept in
                            // the caption field, because Set_Supportlist_balance reads it from
                            // there.
                            caption = Convert.ToBoolean(captionAttri.Value);
                            model.Caption = caption;
                        }

                        XmlAttribute deviceGenerationAttri = modelNode.Attributes[attrDeviceType];
                        if (deviceGenerationAttri != null)
                        {
                            // Enum.Parse is case-sensitive here and accepts a member name or a
                            // number. For example, WC4 and 7 both give WC4, while an unknown name
                            // throws ArgumentException.
                            AccountModel.DeviceGenerations deviceGeneration =
                                (AccountModel.DeviceGenerations)Enum.Parse(typeof(AccountModel.DeviceGenerations),
                                deviceGenerationAttri.Value);
                            model.DeviceGeneration = deviceGeneration;
                        }

                        XmlAttribute modelGroupAttri = modelNode.Attributes[attrModelGroup];
                        if (modelGroupAttri != null)
                        {
                            // Stored as given. For SF models, it is later compared against a fixed
                            // list of group names.
                            model.ModelGroup = modelGroupAttri.Value;
                        }

                        XmlAttribute mfpAttri = modelNode.Attributes[attrMFP];
                        if (mfpAttri != null)
                        {
                            // Also kept in the mfp field, which is passed to
                            // Set_Supportlist_balance once all attributes are read.
                            mfp = Convert.ToBoolean(mfpAttri.Value);
                            model.IsMFP = mfp;
                        }

                        XmlAttribute colorAttri = modelNode.Attributes[attrColor];
                        if (colorAttri != null)
                        {
                            // Sets the model property and the isColor field in one statement;
                            // isColor feeds the balance list.
                            model.IsColor = isColor = Convert.ToBoolean(colorAttri.Value);
                        }

                        XmlAttribute mediaTypeAttri = modelNode.Attributes[attrMediaType];
                        if (mediaTypeAttri != null)
                        {
                            // Convert.ToUInt32 throws OverflowException for a negative number, so
                            // codes must be 0 or more. Codes 0 and above 15 give no media types.
                            mediaType = Convert.ToUInt32(mediaTypeAttri.Value);
                            // Initialize in Set_SupportList_Medias
                        }

                        XmlAttribute mediaSizeAttri = modelNode.Attributes[attrMediaSize];
                        if (mediaSizeAttri != null)
                        {
                            // Same parsing rules as the media type code, but only codes 1 and 2
                            // give media sizes.
                            mediaSize = Convert.ToUInt32(mediaSizeAttri.Value);
                            // Initialize in Set_SupportList_Medias
                        }

                        XmlAttribute singleColorAttri = modelNode.Attributes[attrSingleColor];
                        if (singleColorAttri != null)
                        {
                            // Must be read before Set_Supportlist_balance runs, because that
                            // method checks IsSingleColor on the model to add the mono counters.
                            model.IsSingleColor = Convert.ToBoolean(singleColorAttri.Value);
                        }


                        // This value and the four that follow are copied onto the model as read.
                        // None of them feeds the derived lists or flags below.
                        XmlAttribute maxFaxPortNumAttri = modelNode.Attributes[attrMaxFaxPort];
                        if (maxFaxPortNumAttri != null)
                        {
                            model.MaxFaxPortNum = Convert.ToInt32(maxFaxPortNumAttri.Value);
                        }

                        XmlAttribute jobAccountAccessAttri = modelNode.Attributes[attrJobAccountAccess];
                        if (jobAccountAccessAttri != null)
                        {
                            model.Support_JobAccountAccess = Convert.ToBoolean(jobAccountAccessAttri.Value);
                        }

                        XmlAttribute detailedCounterSupportAttri = modelNode.Attributes[attrDetailedCountersSupport];
                        if (detailedCounterSupportAttri != null)
                        {
                            model.DetailedCountersSupport = Convert.ToBoolean(detailedCounterSupportAttri.Value);
                        }

                        XmlAttribute mediaCountersAttri = modelNode.Attributes[attrMediaCounters];
                        if (mediaCountersAttri != null)
                        {
                            model.MediaCounters = Convert.ToInt32(mediaCountersAttri.Value);
                        }

                        XmlAttribute maxCounterAttri = modelNode.Attributes[attrMaxCounter];
                        if (maxCounterAttri != null)
                        {
                            model.MaxCounter = Convert.ToInt32(maxCounterAttri.Value);
                        }

                        // The helpers run only after every attribute is read, because they depend
                        // on the MFP, color, single color and generation values set above.
                        Set_Supportlist_balance(model, mfp, isColor);
                        Set_SupportList_Medias(model, mediaType, mediaSize);
                        // Every matched model can be a source; only SF models whose group is in
                        // the list below lose the destination role. For example, an SF model in
                        // group CP011 gets CanBeSource true and CanBeDestination false, while a
                        // WC3 model in the same group gets both true.
                        if (model.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                        {
                            model.CanBeDestination = true;
                            model.CanBeSource = true;
                            // Group names are compared case-sensitively with Equals. ModelGroup
                            // must be set for SF models, because it is dereferenced here.
                            if ((model.ModelGroup.Equals("MF012"))
                                || (model.ModelGroup.Equals("MF013"))
                                || (model.ModelGroup.Equals("CP010"))
                                || (model.ModelGroup.Equals("CP011"))
                                || (model.ModelGroup.Equals("MF014"))
                                || (model.ModelGroup.Equals("CP013"))
                                // MF028, MF029, MF030, CP015 is setting is same as m014
                                || (model.ModelGroup.Equals("MF028"))
                                || (model.ModelGroup.Equals("MF029"))
                                || (model.ModelGroup.Equals("MF030"))
                                || (model.ModelGroup.Equals("CP015")))
                            {
                                model.CanBeDestination = false;
                            }
                        }
                        else
                        {
                            model.CanBeDestination = true;
                            model.CanBeSource = true;
                        }
                        // Stops at the first entry with the requested name.
                        break;
                    }
                }
            }
            // Also reached when no entry matched, in which case the model with its defaults is
            // returned.
            return model;
        }

        /// <summary>
        /// Rebuilds Supportlist_balance from the MFP and color flags, then sets the account mode,
        /// error report and cancel flags. It needs DeviceGeneration and IsSingleColor already set
        /// on the model. It reads the caption instance field, not a parameter, so it reflects the
        /// lookup in progress.
        /// </summary>
        private AccountModel Set_Supportlist_balance(AccountModel model, bool mfp, bool color)
        {
            // CN1
            // Work on Counter ID of device that support Scanner and Fax.
            // "MFP" - Show with "Total" instead of fax
            // "color" - Show with "FullColorPrint"
            // "singlecolor" - Set to be shown on display with "MonoprColorPrint"
            // There are no attribute values in XML for the balance item that is generally supported, so set it as searchable.
            model.Supportlist_balance.Clear();
            // The four branches cover every combination of mfp and color, so exactly one of them
            // runs; color != false just means color is true.
            if (mfp && color != false)
            {
                // Example: a color MFP of generation SF without single color gets TotalPrint,
                // TotalFullColorPrint, CopyTotal, CopyFullColor, PrinterTotal, PrinterFullColor,
                // ScanTotal and FaxSend, which is 8 names. With IsSingleColor it gets 10, with
                // each mono counter placed after its full color counterpart.
                model.Supportlist_balance.Add(counterName_TotalPrint);
                model.Supportlist_balance.Add(counterName_TotalFullColorPrint);
                if (model.IsSingleColor)
                {
                    model.Supportlist_balance.Add(counterName_TotalMonoColorPrint);
                }
                model.Supportlist_balance.Add(counterName_CopyTotal);
                model.Supportlist_balance.Add(counterName_CopyFullColor);
                if (model.IsSingleColor)
                {
                    model.Supportlist_balance.Add(counterName_CopyMonoColor);
                }
                model.Supportlist_balance.Add(counterName_PrinterTotal);
                model.Supportlist_balance.Add(counterName_PrinterFullColor);
                // SF models list ScanTotal, and every other generation, Unknown included, lists
                // ScanOther, so exactly one scan counter is added.
                if (model.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    model.Supportlist_balance.Add(counterName_ScanTotal);
                }
                else
                {
                    model.Supportlist_balance.Add(counterName_ScanOther);
                }
                model.Supportlist_balance.Add(counterName_FaxSend);
            }
            else if (mfp && color == false)
            {
                // A monochrome MFP gets 5 names: TotalPrint, CopyTotal, PrinterTotal, one scan
                // counter and FaxSend. IsSingleColor is not checked in this branch.
                model.Supportlist_balance.Add(counterName_TotalPrint);
                model.Supportlist_balance.Add(counterName_CopyTotal);
                model.Supportlist_balance.Add(counterName_PrinterTotal);
                if (model.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    model.Supportlist_balance.Add(counterName_ScanTotal);
                }
                else
                {
                    model.Supportlist_balance.Add(counterName_ScanOther);
                }
                model.Supportlist_balance.Add(counterName_FaxSend);
            }
            else if (mfp == false && color != false)
            {
                // A color model that is not an MFP gets PrinterTotal and PrinterFullColor only.
                model.Supportlist_balance.Add(counterName_PrinterTotal);
                model.Supportlist_balance.Add(counterName_PrinterFullColor);
            }
            else if (mfp == false && color == false)
            {
                // A monochrome model that is not an MFP gets PrinterTotal alone, so the list is
                // never empty once this method returns.
                model.Supportlist_balance.Add(counterName_PrinterTotal);
            }

            // CN2
            // Work on device that supports Scanner and faxes.
            // Turn off MFP management mode for unsupported devices
            if (mfp)
            {
                // Account mode main support follows the MFP flag exactly.
                model.Support_AccountModeMain = true;
            }
            else
            {
                model.Support_AccountModeMain = false;
            }

            // CN3
            // Error reporting for each setting
            // Switch on / off in Web and panel
            if (model.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
            {
                // For SF, error reporting is on for every model, and the per-setting variant is on
                // only for models that are not MFPs. Every other generation turns both off.
                model.Support_ErrorReport = true; // by default settings
                if (mfp)
                {
                    model.Support_ErrorReport_EachSetting = false;
                }
                else
                {
                    model.Support_ErrorReport_EachSetting = true;
                }
            }
            else
            {
                model.Support_ErrorReport = false; // by default settings
                model.Support_ErrorReport_EachSetting = false;
            }

            // CN4
            // Fix the suspended setting = not available
            // When the job account count is restricted, a = taking function on when the print count is not satisfied
            // When the jobs account count is restricted, b = taking function on when the job is stopped
            // When the job account count is restricted, the COPY / PC PRINT count setting = on because it is linked to the MFP management mode = not available
            if (mfp || caption)
            {
                // The MFP or caption test comes before the generation test, so it wins even for
                // SF. For example, an SF model with caption true and mfp false lands here, not in
                // the SF branch.
                model.Support_Cancel_IllegalAccount = false;
                model.Support_Cancel_Exceeded_AlertOnly = true;
            }
            else if (model.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
            {
                // Only SF models that are neither MFP nor caption get both cancel options.
                model.Support_Cancel_IllegalAccount = true;
                model.Support_Cancel_Exceeded_AlertOnly = true;
            }
            else
            {
                // All remaining models get neither cancel option.
                model.Support_Cancel_IllegalAccount = false;
                model.Support_Cancel_Exceeded_AlertOnly = false;
            }
            // Returns the same instance it was given; GetAccountModel ignores the result.
            return model;
        }

        /// <summary>
        /// Appends media type names for codes 1 to 15 and media size names for codes 1 and 2; any
        /// other code adds nothing. It never clears the lists, which works because GetAccountModel
        /// always passes a newly created model.
        /// </summary>
        private AccountModel Set_SupportList_Medias(AccountModel model, uint mediaType, uint mediaSize)
        {
            switch (mediaType)
            {
                // Code 1 gives 25 names: ALL, then 16 types from PLAIN to HIGH_QUALITY without
                // INDEX_TAB_DIVIDERS or THIN_PAPER, then CUSTOM1 to CUSTOM8. The notes on the
                // other codes are relative to this list.
                case 1:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;

                // Code 2 is code 1 without COATED, giving 24 names.
                case 2:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;

                // Code 3 is code 1 without ROUGH, giving 24 names.
                case 3:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;

                // Code 4 is code 1 without ROUGH and COATED, giving 23 names.
                case 4:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;

                // Code 5 is code 1 plus INDEX_TAB_DIVIDERS between COATED and THICK, giving 26
                // names.
                case 5:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_index_tab_dividers);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;

                // Code 6 is code 5 without ROUGH, giving 25 names.
                case 6:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_index_tab_dividers);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 7 is code 1 without TRANSPARENCY, PREPRINTED, LETTERHEAD and PREPUNCHED,
                // giving 21 names.
                case 7:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 8 is code 7 without ROUGH, giving 20 names.
                case 8:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 9 is code 5 plus THIN_PAPER after HIGH_QUALITY, giving 27 names, the
                // longest list.
                case 9:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_index_tab_dividers);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 10 is code 9 without VELLUM and ROUGH, giving 25 names.
                case 10:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_index_tab_dividers);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 11 is code 1 without COATED but with THIN_PAPER after HIGH_QUALITY, giving
                // 25 names.
                case 11:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 12 is code 11 without VELLUM and ROUGH, giving 23 names.
                case 12:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 13 gives the same 25 names, in the same order, as code 10.
                case 13:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_transparency);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_coated);
                    model.Media_Type.Add(mediatype_index_tab_dividers);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 14 is code 11 without TRANSPARENCY, giving 24 names.
                case 14:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_vellum);
                    model.Media_Type.Add(mediatype_rough);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
                // Code 15 is code 14 without VELLUM and ROUGH, giving 22 names.
                case 15:
                    model.Media_Type.Add(mediatype_all);
                    model.Media_Type.Add(mediatype_plain);
                    model.Media_Type.Add(mediatype_preprinted);
                    model.Media_Type.Add(mediatype_labels);
                    model.Media_Type.Add(mediatype_bond);
                    model.Media_Type.Add(mediatype_recycle);
                    model.Media_Type.Add(mediatype_letterhead);
                    model.Media_Type.Add(mediatype_color);
                    model.Media_Type.Add(mediatype_prepunched);
                    model.Media_Type.Add(mediatype_envelope);
                    model.Media_Type.Add(mediatype_cardstock);
                    model.Media_Type.Add(mediatype_thick);
                    model.Media_Type.Add(mediatype_high_quality);
                    model.Media_Type.Add(mediatype_thin_paper);
                    model.Media_Type.Add(mediatype_custom1);
                    model.Media_Type.Add(mediatype_custom2);
                    model.Media_Type.Add(mediatype_custom3);
                    model.Media_Type.Add(mediatype_custom4);
                    model.Media_Type.Add(mediatype_custom5);
                    model.Media_Type.Add(mediatype_custom6);
                    model.Media_Type.Add(mediatype_custom7);
                    model.Media_Type.Add(mediatype_custom8);
                    break;
            }
            // The size switch is independent of the type switch, so a model may have types but no
            // sizes, or the reverse.
            switch (mediaSize)
            {
                // Code 1 gives 11 sizes: NONE first, then A3, B4, A4, B5, A5, FOLIO, LEDGER,
                // LEGAL, LETTER and STATEMENT.
                case 1:
                    model.Media_Size.Add(mediatype_none);
                    model.Media_Size.Add(mediatype_a3);
                    model.Media_Size.Add(mediatype_b4);
                    model.Media_Size.Add(mediatype_a4);
                    model.Media_Size.Add(mediatype_b5);
                    model.Media_Size.Add(mediatype_a5);
                    model.Media_Size.Add(mediatype_folio);
                    model.Media_Size.Add(mediatype_ledger);
                    model.Media_Size.Add(mediatype_legal);
                    model.Media_Size.Add(mediatype_letter);
                    model.Media_Size.Add(mediatype_statement);
                    break;
                // Code 2 is code 1 without A3, B4 and LEDGER, giving 8 sizes.
                case 2:
                    model.Media_Size.Add(mediatype_none);
                    model.Media_Size.Add(mediatype_a4);
                    model.Media_Size.Add(mediatype_b5);
                    model.Media_Size.Add(mediatype_a5);
                    model.Media_Size.Add(mediatype_folio);
                    model.Media_Size.Add(mediatype_legal);
                    model.Media_Size.Add(mediatype_letter);
                    model.Media_Size.Add(mediatype_statement);
                    break;
            }
            // Returns the same model; GetAccountModel ignores the result.
            return model;
        }
    }
}
