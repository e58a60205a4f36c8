/*
 * Builds the media-type list for a device. It reads the media names over SNMP and the tray/media
 * matrix through InputTrayMediaMatrixOp, then merges the two into lists that line up by media
 * type. GetProperty fills per-call fields (cxDataArray, containsIndex, matrixList,
 * isMediaTypeValuesAvailable) under a lock shared by all instances, and toRequestResult reads them
 * afterwards, so the two must run in that order within one call. Names are turned into numeric
 * codes through the static TypeValues table, then sorted or filtered. Within each merged name
 * list, the last eight entries are overwritten with the last eight names read from the device.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.Common.Property;
using OBROVIK.Utility.Common.Attributes;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using System.Threading;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    [OBROVIK.Utility.Common.Attributes.PropDescription("P-5500", "P-5808")]
    public class MediaNameOp : OperatorImpl
    {
        private static readonly ILogger<MediaNameOp> logger = Logger.Create<MediaNameOp>();
        private const string PARAM_INDEX = "index";
        /// <summary>
        /// Positions in keyArray and cxDataArray; GetProperty only sends the request at
        /// INDEX_MEDIANAME, while the matrix comes from matrixOp.
        /// </summary>
        private const int INDEX_MEDIANAME = 0;
        private const int INDEX_MEDIATYPEVALUE = 1;
        private readonly string[] keyArray;
        /// <summary>
        /// Replies for the current call, reallocated at the start of every GetProperty and read
        /// later by MediaName and toRequestResult; null before the first call.
        /// </summary>
        private ContextData[] cxDataArray = null;
        /// <summary>
        /// Fixed instance number added to the request whenever the caller's parameters contain an
        /// "index" key; the value stored under that key is not what gets added.
        /// </summary>
        private readonly int hrDeviceIndex = 1;
        private bool containsIndex = false;
        /// <summary>
        /// Set on every call from whether the matrix read succeeded; toRequestResult ignores
        /// matrixList when this is false, so a list left from an earlier call is not used.
        /// </summary>
        private bool isMediaTypeValuesAvailable = false;
        private static Dictionary<int, string> typeValues;
        private static Dictionary<int, string> typeValuesNoCustom;
        /// <summary>
        /// Each table is built on first read and then shared; ExecutionAndPublication lets only one
        /// thread run the builder even when several read it for the first time at once.
        /// </summary>
        private static Lazy<Dictionary<int, string>> lazyTypeValues = new Lazy<Dictionary<int, string>>(GetTypeValues, LazyThreadSafetyMode.ExecutionAndPublication);
        private static Lazy<Dictionary<int, string>> lazyTypeValuesNoCustom = new Lazy<Dictionary<int, string>>(GetTypeValuesNoCustom, LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Maps device media-type codes to names, including Custom 1 to 8 under 21 to 28; codes 19,
        /// 20, 29 and 30 have no entry, so the indexer throws KeyNotFoundException for them.
        /// </summary>
        static Dictionary<int, string> GetTypeValues()
        {
            return new Dictionary<int, string>()
                {
                    {1, "Plain"},
                    {2, "Transparency"},
                    {3,"Preprinted"},
                    {4,"Labels"},
                    {5,"Bond"},
                    {6,"Recycled"},
                    {7,"Vellum"},
                    {8,"Rough"},
                    {9,"Letterhead"},
                    {10,"Color"},
                    {11,"Prepunched"},
                    {12,"Envelope"},
                    {13,"Cardstock"},
                    {14,"Coated"},
                    {15,"2ndside"},
                    {16,"Thick"},
                    {17,"High quality"},
                    {18, "Index tab dividers"},
                    {21,"Custom 1"},
                    {22,"Custom 2"},
                    {23,"Custom 3"},
                    {24,"Custom 4"},
                    {25,"Custom 5"},
                    {26,"Custom 6"},
                    {27,"Custom 7"},
                    {28,"Custom 8"},
                    {31,"Thin"},
                };
        }
        public static Dictionary<int, string> TypeValues
        {
            get { return lazyTypeValues.Value; }
        }

        /// <summary>
        /// Same table as GetTypeValues minus codes 21 to 28; GetProperty uses it to split matrix
        /// entries into standard names and everything else.
        /// </summary>
        static Dictionary<int, string> GetTypeValuesNoCustom()
        {
            return new Dictionary<int, string>()
                {
                    {1, "Plain"},
                    {2, "Transparency"},
                    {3,"Preprinted"},
                    {4,"Labels"},
                    {5,"Bond"},
                    {6,"Recycled"},
                    {7,"Vellum"},
                    {8,"Rough"},
                    {9,"Letterhead"},
                    {10,"Color"},
                    {11,"Prepunched"},
                    {12,"Envelope"},
                    {13,"Cardstock"},
                    {14,"Coated"},
                    {15,"2ndside"},
                    {16,"Thick"},
                    {17,"High quality"},
                    {18, "Index tab dividers"},
                    {31,"Thin"},
                };
        }
        public static Dictionary<int, string> TypeValuesNoCustom
        {
            get { return lazyTypeValuesNoCustom.Value; }
        }

        /// <summary>
        /// Reads an alternative name list (initialised with ID 2104168 in toRequestResult) that is
        /// used when matrix-based type values are unavailable.
        /// </summary>
        private readonly UiSupportedParameterOp xmlMediaTypesOp = new UiSupportedParameterOp();
        /// <summary>
        /// Source of the tray/media matrix; its first VectorValue entry is taken as the list of
        /// tray media names.
        /// </summary>
        private readonly InputTrayMediaMatrixOp matrixOp = new InputTrayMediaMatrixOp();
        /// <summary>
        /// Distinct media names from the last readable matrix: standard names first in the order
        /// met, then all other names; rebuilt only when the matrix read succeeds.
        /// </summary>
        private ArrayList matrixList = null;
        /// <summary>
        /// Reads the media-type codes the device reports (ID 5509); toRequestResult uses them to
        /// drop types the device does not list.
        /// </summary>
        private readonly MediaTypeValueOp realValues = new MediaTypeValueOp();
        public MediaNameOp() : base()
        {
            this.propID = 5500;
            this.keyArray = new string[2];
            this.keyArray[0] = "kcprtMediaName";
            this.keyArray[1] = "kcprtInputMediaTypeMatrix";
        }

        /// <summary>
        /// The matrix helper gets this operator's propID, the type-value helper its own fixed ID
        /// 5509; both are initialised before the base class.
        /// </summary>
        public override int init(String modelName, int propID)
        {
            matrixOp.init(modelName, propID);
            realValues.init(modelName, 5509);
            return base.init(modelName, propID);
        }

        /// <summary>
        /// Hands the adaptor to both helpers before the base class, so their reads go through the
        /// same adaptor as this operator's.
        /// </summary>
        public override void SetAdaptor(Adaptor adaptor)
        {
            matrixOp.SetAdaptor(adaptor);
            realValues.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }
        public override void SetTarget(Target target)
        {
            matrixOp.SetTarget(target);
            realValues.SetTarget(target);
            base.SetTarget(target);
        }
        /// <summary>
        /// Decodes each byte entry of the media-name reply as UTF-8 and keeps the reply order; it
        /// needs cxDataArray to have been filled by sendMessage earlier in the same call.
        /// </summary>
        private ArrayList MediaName
        {
            get
            {
                string name = null;
                int length = cxDataArray[INDEX_MEDIANAME].Count;
                ArrayList names = ArrayList.Synchronized(new ArrayList(length));
                for (int i = 0; i < length; i++)
                {
                    sbyte[] nameData = cxDataArray[INDEX_MEDIANAME].getBytesAt(i);
                    try
                    {
                        name = Encoding.UTF8.GetString(nameData.ToByteArray());
                    }
                    catch (System.IO.IOException ex)
                    {
                        logger.LogError("MediaNameOp.MediaName: IOException caught: ", ex);
                    }
                    names.Add(name);
                }
                return names;
            }
        }
        #region OperatorImpl Members

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        /// <summary>
        /// sendMessage returns null on success, so the final res ?? toRequestResult() runs
        /// toRequestResult exactly when the name read worked; logicType 2 returns earlier with its
        /// own merged list.
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            // Locks on the type, so calls on all instances run one at a time; this also keeps a
            // concurrent call on the same instance from changing the per-call fields mid-call.
            lock(typeof(MediaNameOp))
            {
                if(!this.IsValid())
                    return null;
                // Fresh reply slots for this call; containsIndex is reset too, so a previous
                // call's "index" flag does not carry over.
                cxDataArray = new ContextData[keyArray.Length];
                containsIndex = false;
                if(idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
                    containsIndex = true;
                RequestResult res;
                RequestResult matrixRes;
                // Both reads run before any error check, so the matrix is fetched even when the
                // name read fails.
                res = sendMessage(INDEX_MEDIANAME, (Hashtable)idparam, target);
                matrixRes = matrixOp.GetProperty(idparam);
                // A failed name read ends the call with that error. A failed matrix read only
                // clears isMediaTypeValuesAvailable, except under logicType 2, where it is
                // returned.
                if(res is ErrorResult)
                {
                    logger.LogError("MediaNameOp.GetProperty(): sendMessage(INDEX_MEDIANAME, (Hashtable)idparam, target) returned error: {0}", res.getError());
                    return res;
                }
                if(matrixRes is ErrorResult)
                {
                    logger.LogError("MediaNameOp.GetProperty(): sendMessage(INDEX_MEDIATYPEVALUE, (Hashtable)idparam, target) returned error: {0}", matrixRes.getError());
                    this.isMediaTypeValuesAvailable = false;
                }
                else
                    this.isMediaTypeValuesAvailable = true;
                // logicType 2 returns [matrix names, merged names, 1-based positions]. Example:
                // with 27 matrix names and 27 device names, positions 1 to 19 take matrix names 0
                // to 18 and positions 20 to 27 take device names 19 to 26.
                if(this.logicType == 2)
                {
                    ArrayList names;
                    ArrayList nameList;
                    ArrayList paperMatrixTrayName;
                    ArrayList customMatrixTrayName;
                    ArrayList indexes;
                    ArrayList matrixLists;

                    names = this.cxDataArray[INDEX_MEDIANAME].SubList;
                    nameList = this.MediaName;
                    if(matrixRes is ErrorResult)
                        return matrixRes;
                    paperMatrixTrayName = matrixRes.VectorValue[0] as ArrayList;
                    matrixLists = new ArrayList();
                    customMatrixTrayName = new ArrayList();
                    indexes = new ArrayList();
                    // The second loop needs at least eight device names; with fewer, its start
                    // index is negative and the indexer throws.
                    if(nameList != null)
                    {
                        for(int i = 0; i < paperMatrixTrayName.Count - 8; i++)
                        {
                            customMatrixTrayName.Add(paperMatrixTrayName[i].ToString());
                            indexes.Add(i + 1);
                        }
                        for(int i = nameList.Count - 8; i < nameList.Count; i++)
                        {
                            customMatrixTrayName.Add(nameList[i].ToString());
                            indexes.Add(i + 1);
                        }
                    }
                    matrixLists.Add(paperMatrixTrayName);
                    matrixLists.Add(customMatrixTrayName);
                    matrixLists.Add(indexes);
                    matrixRes = new RequestResult(matrixLists);
                    return matrixRes;
                }
                // Collects distinct names from every nested list in the matrix. Names found in
                // TypeValuesNoCustom go into matrixList in the order first met, and the rest are
                // held back and appended. Example: rows [Plain, Custom 1] and [Bond, Plain] give
                // [Plain, Bond, Custom 1].
                if(isMediaTypeValuesAvailable)
                {
                    matrixList = new ArrayList();
                    ArrayList additionalCustomValues = new ArrayList();
                    foreach(var i in matrixRes.VectorValue)
                    {
                        if(i is ArrayList)
                        {
                            foreach(var j in (ArrayList)i)
                            {
                                if(TypeValuesNoCustom.ContainsValue(j as string))
                                {
                                    if(!matrixList.Contains(j))
                                    {
                                        matrixList.Add(j);
                                    }
                                }
                                else if(!additionalCustomValues.Contains(j))
                                {
                                    additionalCustomValues.Add(j);
                                }
                            }
                        }
                    }
                    foreach(var j in additionalCustomValues)
                    {
                        matrixList.Add(j);
                    }
                }
                return res ?? toRequestResult();
            }
        }
        /// <summary>
        /// With usable matrix data it returns [type names, display names, type codes]. Otherwise it
        /// returns [alternative list, display names] built from the 2104168 read, or [device names,
        /// device names], with Index taken from the name reply.
        /// </summary>
        private RequestResult toRequestResult()
        {
            RequestResult res;
            ArrayList indexes = this.cxDataArray[INDEX_MEDIANAME].SubList;
            ArrayList names = this.MediaName;
            if(names != null)
            {
                // Re-initialised and read on every call, even when the matrix branch below does
                // not use the response.
                this.xmlMediaTypesOp.init(modelName, 2104168);
                RequestResult xmlResponse = this.xmlMediaTypesOp.GetProperty(null);
                if(matrixList != null && isMediaTypeValuesAvailable)
                {
                    ArrayList typedValues = new ArrayList();
                    ArrayList knownNames = new ArrayList();
                    // Keeps only matrix names present in TypeValues and records each one's code,
                    // so knownNames and typedValues have equal length and order; other names are
                    // dropped. Example: [Plain, Bond, Custom 1] gives codes [1, 5, 21].
                    foreach(var i in matrixList)
                    {
                        if(TypeValues.ContainsValue(i.ToString()))
                        {
                            knownNames.Add(i);
                            foreach(KeyValuePair<int, string> d in TypeValues)
                            {
                                if(d.Value.Equals(i))
                                {
                                    typedValues.Add(d.Key);
                                    break;
                                }
                            }
                        }
                    }
                    // logicType 3 keeps the matrix order; the other branch orders everything by
                    // code.
                    if(this.logicType == 3)
                    {
                        // names2 lines up with typedValues because both follow knownNames in the
                        // same order; its last eight entries become device names.
                        ArrayList names2 = SortIndicesNewStyle(names, knownNames);
                        ArrayList typedValuesCopy = new ArrayList();
                        typedValuesCopy.AddRange(typedValues);
                        ArrayList convertedTypedValues = new ArrayList();
                        for(int i = 0; i < typedValuesCopy.Count; i++)
                        {
                            convertedTypedValues.Add(TypeValues[(int)typedValuesCopy[i]]);
                        }
                        ArrayList result = new ArrayList();
                        result.Add(convertedTypedValues);
                        result.Add(names2);
                        result.Add(typedValuesCopy);
                        // indexes now refers to the same list object as typedValuesCopy, which is
                        // also result[2].
                        indexes = typedValuesCopy;
                        var realValues2 = realValues.GetProperty(null);
                        if(realValues2 != null && realValues2.VectorValue != null)
                        {
                            ArrayList typedValuesCopy2 = new ArrayList(typedValues);
                            int shift = 0;
                            // Drops types the device does not report from all three parallel
                            // lists. shift counts the removals so far, turning a position in the
                            // untouched copy into a position in the shrinking lists. Example:
                            // codes [1, 5, 21] with reported [1, 21] remove position 1 and leave
                            // [1, 21].
                            for(int i = 0; i < typedValuesCopy2.Count; i++)
                            {
                                if(!realValues2.VectorValue.Contains(typedValuesCopy2[i]))
                                {
                                    convertedTypedValues.RemoveAt(i - shift);
                                    names2.RemoveAt(i - shift);
                                    typedValuesCopy.RemoveAt(i - shift);
                                    shift++;
                                }
                            }
                            // Since indexes is result[2], clearing and refilling it replaces the
                            // codes in result with 1-based positions in the reported list.
                            // Example: reported [1, 7, 21] with codes [1, 5, 21] gives [1, 3].
                            indexes.Clear();
                            for(int i = 0; i < realValues2.VectorValue.Count; i++)
                            {
                                if(typedValues.Contains(realValues2.VectorValue[i]))
                                {
                                    indexes.Add(i + 1);
                                }
                            }
                        }
                        res = new RequestResult(result);
                    }
                    else
                    {
                        // SortIndexesNewStyle orders names by code, matching typedValuesCopy after
                        // its Sort, so the three lists stay parallel for the trimming below.
                        ArrayList names2 = SortIndexesNewStyle(names, knownNames);
                        ArrayList typedValuesCopy = new ArrayList();
                        typedValuesCopy.AddRange(typedValues);
                        typedValuesCopy.Sort();
                        ArrayList convertedTypedValues = new ArrayList();
                        for(int i = 0; i < typedValuesCopy.Count; i++)
                        {
                            convertedTypedValues.Add(TypeValues[(int)typedValuesCopy[i]]);
                        }
                        ArrayList result = new ArrayList();
                        result.Add(convertedTypedValues);
                        result.Add(names2);
                        result.Add(typedValuesCopy);
                        indexes = typedValuesCopy;
                        var realValues2 = realValues.GetProperty(null);
                        if(realValues2 != null && realValues2.VectorValue != null)
                        {
                            // Sorted as well, so its positions match the sorted lists being
                            // trimmed.
                            ArrayList typedValuesCopy2 = new ArrayList(typedValues);
                            typedValuesCopy2.Sort();
                            int shift = 0;
                            for(int i = 0; i < typedValuesCopy2.Count; i++)
                            {
                                if(!realValues2.VectorValue.Contains(typedValuesCopy2[i]))
                                {
                                    convertedTypedValues.RemoveAt(i - shift);
                                    names2.RemoveAt(i - shift);
                                    typedValuesCopy.RemoveAt(i - shift);
                                    shift++;
                                }
                            }
                            indexes.Clear();
                            for(int i = 0; i < realValues2.VectorValue.Count; i++)
                            {
                                if(typedValues.Contains(realValues2.VectorValue[i]))
                                {
                                    indexes.Add(i + 1);
                                }
                            }
                        }
                        res = new RequestResult(result);
                    }
                }
                else
                {
                    // Without matrix data the 2104168 list serves as the type names. A size
                    // mismatch with the device names, or a name the converters reject, lands in
                    // the catch, and both columns become that list.
                    if(xmlResponse != null && xmlResponse.VectorValue != null)
                    {
                        try
                        {
                            if(names.Count != xmlResponse.VectorValue.Count)
                            {
                                throw new Exception();
                            }
                            ArrayList names2 = SortIndexesNewStyle(names, xmlResponse.VectorValue);
                            res = new RequestResult(new ArrayList() { xmlResponse.VectorValue, names2 });
                        }
                        catch(Exception)
                        {
                            res = new RequestResult(new ArrayList() { xmlResponse.VectorValue, xmlResponse.VectorValue });
                        }
                    }
                    else
                    {
                        // No alternative list, so the device names fill both columns.
                        res = new RequestResult(new ArrayList() { names, names });
                    }
                    // Index comes from the name reply's SubList; the matrix branches above leave
                    // Index unset.
                    res.Index = indexes;
                }
            }
            else
                res = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            return res;
        }

        /// <summary>
        /// Sends a GET for keyArray[index] and stores the reply in cxDataArray[index] for MediaName
        /// and toRequestResult. It returns null on success and an ErrorResult wrapping the context
        /// error otherwise; GetProperty relies on that null.
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType((int)AdaptorMessage.Types.GET);
            if(containsIndex)
            {
                message.addIndex(hrDeviceIndex);
            }
            message.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            var err = context.getError();
            if(!err.Error)
                return null;
            return new ErrorResult(err);
        }

        #endregion

        /// <summary>
        /// One conversion step for map; V is the input type and K the output type.
        /// </summary>
        private interface IConverter<K,V> 
        {
            K convert(V v);
        }

        private class IntToStrConverter: IConverter<string, int>
        {

            /// <summary>
            /// Code to name; a code missing from TypeValues, such as 19, throws
            /// KeyNotFoundException.
            /// </summary>
            public string convert(int v)
            {
                return TypeValues[v];
            }
        }

        private class StrToIntConverter: IConverter<int, string>
        {

            /// <summary>
            /// Name to code, comparing upper-cased text so "plain" gives 1; an unknown name throws
            /// ArgumentException.
            /// </summary>
            public int convert(string v)
            {
                foreach(KeyValuePair<int, string> d in TypeValues)
                {
                    if(d.Value.ToUpper().Equals(v.ToUpper()))
                        return d.Key;
                }
                throw new ArgumentException("Invalid media type " + v);
            }
        }

        /// <summary>
        /// Builds a new ArrayList by casting each element to V and converting it; an element of
        /// another type throws InvalidCastException.
        /// </summary>
        private static IList map<K,V>(IList source, IConverter<K,V> converter)
        {
            ArrayList res = new ArrayList();
            foreach (var v in source)
                    res.Add(converter.convert((V) v));
            return res;
        }

        /// <summary>
        /// Orders xmlNames by media-type code, then writes the last eight device names over its
        /// last eight entries. Both lists need at least eight entries; otherwise an index goes
        /// negative and ArgumentOutOfRangeException is thrown.
        /// </summary>
        private static ArrayList SortIndexesNewStyle(IList names, IList xmlNames)
        {
            // Converting to codes lets Sort order them numerically, so [Bond, Plain] becomes
            // [Plain, Bond]; map returns an ArrayList, which the cast on the next line relies on.
            IList printableTray = map(xmlNames, new MediaNameOp.StrToIntConverter());
            ((ArrayList) printableTray).Sort();
            xmlNames = map(printableTray, new IntToStrConverter());
            int padding = xmlNames.Count - 1;
            int namesShift = names.Count - 1;
            // With 27 entries, positions 26 down to 19 receive names from the end of the device
            // list.
            for (int i = padding; i > padding - 8; i--)
            {
                xmlNames[i] = names[namesShift];
                namesShift--;
            }
            return new ArrayList(xmlNames);
        }

        /// <summary>
        /// Like SortIndexesNewStyle but without sorting. The round trip through both converters
        /// keeps the order, respells each name as in TypeValues and throws on unknown names; then
        /// the last eight entries take device names.
        /// </summary>
        private static ArrayList SortIndicesNewStyle(IList names, IList xmlNames)
        {
            xmlNames = map(map(xmlNames, new MediaNameOp.StrToIntConverter()), new IntToStrConverter());
            int xmlShift = xmlNames.Count - 1;
            int namesShift = names.Count - 1;
            for (int i = xmlShift; i > xmlShift - 8; i--)
            {
                xmlNames[i] = names[namesShift];
                namesShift--;
            }
            return new ArrayList(xmlNames);
        }
    }
}
