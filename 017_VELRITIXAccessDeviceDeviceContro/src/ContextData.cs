/** @file ContextData.cs
 *	@brief ContextDataクラス。
 */
namespace VELRITIX.AccessDevice.DeviceController
{
    using System;
    using System.Collections;
    using System.Text;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Common.Common;

    /// <summary>
    /// It is unique data differently from given each Adapter.
    /// </summary>
    public class ContextData
    {
        /// <summary>
        /// Holds the values: a single CxsNode for the adds without an index, or a CxsArray of
        /// CxsNodes for the indexed and tagged adds. The first add call creates it, and every add
        /// creates it only while it is null, so that first call fixes the storage shape for all
        /// later adds, and clear keeps it.
        /// </summary>
        private CxStorage _content;
        /// <summary>
        /// Set together with _content by addString and the integer adds (a StringProcess or an
        /// IntegerProcess); the byte adds leave it null. Every getter branches on it: when it is
        /// null, nodes hold raw byte arrays that are decoded on read; otherwise nodes hold the
        /// typed value, which is returned by a plain cast.
        /// </summary>
        private CxProcess _processor;
        /// <summary>
        /// One of the CDATA_TYPE_ constants, set by the first add. The integer adds refuse to add
        /// when it already holds something other than CDATA_TYPE_INTEGER, while the string and byte
        /// adds do not check it. clear leaves it unchanged.
        /// </summary>
        private int _type = CDATA_TYPE_EMPTY;
        /// <summary>
        /// Prefix used by addTaggedBytes: a tag that starts with it is stored with the prefix
        /// removed.
        /// </summary>
        private string _key = null;

        /// <summary>
        /// It is the integer-value serching failure.
        /// </summary>
        public const int CDATA_INTEGER_ERROR = -9999;

        /// <summary>
        /// It is empty data.
        /// </summary>
        public const int CDATA_TYPE_EMPTY = 0;

        /// <summary>
        /// It is integer data.
        /// </summary>
        public const int CDATA_TYPE_INTEGER = 1;

        /// <summary>
        /// It is string data.
        /// </summary>
        public const int CDATA_TYPE_STRING = 2;

        /// <summary>
        /// It is bytes data.
        /// </summary>
        public const int CDATA_TYPE_BYTES = 4;

        public virtual string Key
        {
            set
            {
                _key = value;
            }
            get
            {
                return _key;
            }
        }

        public virtual int Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Delegates to the storage: single-node storage always reports 1, and array storage
        /// reports the number of nodes added.
        /// </summary>
        public virtual int Count
        {
            get
            {
                return _content.Count;
            }
        }

        /// <summary>
        /// It converts values held by 'ContextData'.
        /// </summary>
        protected abstract class CxProcess
        {
            /// <summary>
            /// Turns a stored typed value back into a byte array; getBytes and getBytesAt use it
            /// when a processor is set.
            /// </summary>
            public abstract sbyte[] castDown(System.Object value);

            /// <summary>
            /// The base cast overloads return null, so a processor passes through only the value
            /// type it overrides: StringProcess a string, IntegerProcess an int.
            /// </summary>
            public virtual object cast(int value)
            {
                return null;
            }

            public virtual object cast(string value)
            {
                return null;
            }
        }

        /// <summary>
        /// Processor for string data: cast hands strings through unchanged, and convert and
        /// castDown map between strings and arrays of one byte per char.
        /// </summary>
        private class StringProcess : CxProcess
        {
            private ContextData _wneic;

            public ContextData Enclosing_Instance
            {
                get
                {
                    return _wneic;
                }
            }
            public StringProcess(ContextData d)
            {
                setEnclosing(d);
            }
            private void setEnclosing(ContextData d)
            {
                _wneic = d;
            }

            public override object cast(string value)
            {
                return value;
            }

            /// <summary>
            /// Used by the getters when _processor is null, that is for data added as bytes and
            /// read as text.
            /// </summary>
            public virtual string convert(sbyte[] d)
            {
                // Each byte is turned into one char (its code, 0 to 255), with
                // no text encoding applied. Multi-byte UTF-8 therefore does not round-trip here,
                // which the encoding overload of getStringAt provides for.
                return new string(d.Select(b => (char)(byte)b).ToArray());
            }

            /// <summary>
            /// Makes one sbyte per char by casting each char, which keeps its low 8 bits; "AB"
            /// gives {65, 66}. getBytes reaches this for data added through addString.
            /// </summary>
            public override sbyte[] castDown(System.Object value)
            {
                System.Text.StringBuilder pcStr = new System.Text.StringBuilder((System.String)value);
                sbyte[] bytes = new sbyte[pcStr.Length];
                {
                    for (int i = 0, strLen = pcStr.Length; i < strLen; i++)
                    {
                        bytes[i] = (sbyte)pcStr[i];
                    }
                }
                return bytes;
            }
        }

        /// <summary>
        /// Processor for integer data: cast boxes the int unchanged, and convert decodes raw bytes
        /// for data added through the byte adds.
        /// </summary>
        private class IntegerProcess : CxProcess
        {
            private ContextData _FneicInt;

            public ContextData Enclosing_Instance
            {
                get
                {
                    return _FneicInt;
                }
            }
            public IntegerProcess(ContextData d)
            {
                setEnclosing(d);
            }
            private void setEnclosing(ContextData d)
            {
                _FneicInt = d;
            }

            public override object cast(int value)
            {
                return value;
            }

            /// <summary>
            /// Decodes up to 4 bytes as a big-endian integer, most significant byte first. The
            /// fall-through cases multiply the running total by 0x100 before adding each next byte.
            /// For {0x01, 0x02}, case 2 gives 0*0x100+1 = 1 and case 1 gives 1*0x100+2 = 258. An
            /// empty array reaches default and gives CDATA_INTEGER_ERROR, and more than 4 bytes
            /// gives -1.
            /// </summary>
            public virtual int convert(sbyte[] d)
            {
                if (d.Length <= 4 /* SIZE_INT */)
                {
                    int retVal = 0;
                    int idx = 0;
                    switch (d.Length)
                    {
                        case 4: retVal += d[idx++]; goto case 3;
                        case 3: retVal *= 0x100; retVal += d[idx++]; goto case 2;
                        case 2: retVal *= 0x100; retVal += d[idx++]; goto case 1;
                        case 1: retVal *= 0x100; retVal += d[idx++]; break;
                        default: retVal = CDATA_INTEGER_ERROR; break;
                    }
                    return retVal;
                }
                else
                {
                    return -1;	// cannot convert
                }
            }

            /// <summary>
            /// getBytes and getBytesAt therefore give null for data added through the integer adds.
            /// </summary>
            public override sbyte[] castDown(System.Object value)
            {
                // It donot convert int to sbyte[]
                return null;
            }
        }

        /// <summary>
        /// It will be component for the acceptance part of 'ContextData' class.
        /// </summary>
        public abstract class CxStorage
        {
            public abstract int Count { get; }

            public abstract void clear();

            /// <summary>
            /// Getting or Setting value
            /// </summary>
            public virtual System.Object Value
            {
                // CxsArray does not override this setter. Assigning Value on array storage, as
                // addString(value) and addInt(value) do after an indexed add has created it,
                // stores nothing.
                set
                {
                }
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Getting the array, the type of byte, in 'Value'.
            /// </summary>
            public virtual sbyte[] Bytes
            {
                get
                {
                    return null;
                }
            }

            public virtual ContextData.CxsNode getNext(System.Collections.IEnumerator e)
            {
                return null;
            }

            /// <summary>
            /// Only CxsArray overrides elements, so single-node storage returns null here.
            /// IntegerList, StringList and SubList use that null to tell a single value from a
            /// list.
            /// </summary>
            public virtual System.Collections.IEnumerator elements()
            {
                return null;
            }

            public virtual void addNode(ContextData.CxsNode node)
            {
            }

            public virtual System.Object getSubAt(int i)
            {
                return null;
            }
        }

        /// <summary>
        /// This class is an inner class of 'ContextData'.
        /// </summary>
        public class CxsNode : CxStorage
        {
            private ContextData _FneicCdnd;
            /// <summary>
            /// The stored value: a byte array from the byte adds, or the processor's cast result (a
            /// string or a boxed int) otherwise.
            /// </summary>
            private object _Value = null;
            /// <summary>
            /// A boxed int index from the indexed adds, a tag string from addTaggedBytes, or null
            /// after addBytes(byte[]).
            /// </summary>
            private object _sub = null;

            /// <summary>
            /// In this state, 'ContextData' want to classification for either addInt(int) or addInt(int).
            /// </summary>
            public const int CXSNODE_KEY_EMPTY = 0;

            /// <summary>
            /// 'ContextData.addInt(int, int)' was done in this state.
            /// </summary>
            public const int CXSNODE_OUTOFKEY = 1;

            /// <summary>
            /// 'ContextData.addInt(int)' was done in this state.
            /// </summary>
            public const int CXSNODE_INKEY = 2;

            public CxsNode(ContextData enclosingInstance)
            {
                setEnclosing(enclosingInstance);
            }
            private void setEnclosing(ContextData d)
            {
                _FneicCdnd = d;
            }

            public override sbyte[] Bytes
            {
                get
                {
                    // The cast works for the byte[] stored by addBytes as well as the sbyte[] from
                    // addTaggedBytes, because the runtime lets a byte[] be read as sbyte[] through
                    // an object reference. A null value gives null, and a stored string or int
                    // throws InvalidCastException.
                    return (sbyte[])_Value;
                }
            }

            public override System.Object Value
            {
                set
                {
                    _Value = value;
                }
                get
                {
                    return _Value;
                }
            }

            /// <summary>
            /// It will be used at kinds of including of Internal state classification.
            /// </summary>
            public virtual System.Object Sub
            {
                set
                {
                    _sub = value;
                }
                get
                {
                    return _sub;
                }
            }

            /// <summary>
            /// It presented content is valid value for requested parameter.
            /// </summary>
            public virtual bool isValid()
            {
                // The At getters check this and return -1, String.Empty or null for a node without
                // a value.
                return _Value != null;
            }

            public override int Count
            {
                get
                {
                    return 1;
                }
            }

            public ContextData Enclosing_Instance
            {
                get
                {
                    return _FneicCdnd;
                }
            }

            /// <summary>
            /// Empties the value and the sub, but the node stays in place as the storage.
            /// </summary>
            public override void clear()
            {
                _Value = null;
                _sub = null;
            }
        }

        /// <summary>
        /// It is an internal class of 'ContextData'.
        /// </summary>
        private class CxsArray : CxStorage
        {
            /// <summary>
            /// Counts successful getNext calls on this storage. Only construction resets it, so
            /// clear and new enumerators leave it as it is.
            /// </summary>
            private int _lastPoint;
            private ContextData _fneicArr;
            /// <summary>
            /// Created by the first addNode as a synchronized ArrayList with initial capacity 10.
            /// Until then it is null, which elements() reports as a null enumerator.
            /// </summary>
            private System.Collections.ArrayList _objList;


            /// <summary>
            /// Construct
            /// </summary>
            public CxsArray(ContextData d)
            {
                setEnclosing(d);
            }
            private void setEnclosing(ContextData d)
            {
                _fneicArr = d;
                _lastPoint = 0;
            }

            /// <summary>
            /// Getting 'objList' count
            /// </summary>
            public override int Count
            {
                get
                {
                    return _objList.Count;
                }
            }

            public ContextData Enclosing_Instance
            {
                get
                {
                    return _fneicArr;
                }
            }

            public override System.Collections.IEnumerator elements()
            {
                if (_objList == null)
                {
                    return null;
                }
                else
                {
                    return this._objList.GetEnumerator();
                }
            }

            /// <summary>
            /// _lastPoint counts the steps taken on this storage, not on the enumerator passed in.
            /// The enumerator passed in decides when the list runs out, which gives null.
            /// </summary>
            public override ContextData.CxsNode getNext(System.Collections.IEnumerator e)
            {
                if (e.MoveNext())
                {
                    ++(_lastPoint);
                    return (ContextData.CxsNode)e.Current;
                }
                else
                {
                    return null;
                }
            }

            private bool hasNext()
            {
                return this._lastPoint < this._objList.Count;
            }

            public override void addNode(ContextData.CxsNode node)
            {
                if (_objList == null)
                {
                    // Lazy creation: an array that is never added to keeps _objList null.
                    this._objList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                }
                this._objList.Add(node);
            }

            /// <summary>
            /// Indexes by list position, so an index outside the list throws
            /// ArgumentOutOfRangeException, as ArrayList indexing does.
            /// </summary>
            public override System.Object getSubAt(int i)
            {
                return ((ContextData.CxsNode)_objList[i]).Sub;
            }

            public virtual ContextData.CxsNode getNodeAt(int d)
            {
                return (ContextData.CxsNode)(_objList[d]);
            }

            /// <summary>
            /// Keeps the list object, so nodes added later start again at position 0.
            /// </summary>
            public override void clear()
            {
                // all of node will be clearing
                this._objList.Clear();
            }

        }

        /// <summary>
        /// Builds a new synchronized list on each call. Single-node storage yields one entry: the
        /// stored Value as is, with no byte decoding. Array storage yields one entry per node in
        /// insertion order. Each entry is decoded through IntegerProcess.convert when no processor
        /// is set (byte data), or taken as stored otherwise.
        /// </summary>
        public virtual System.Collections.ArrayList IntegerList
        {
            get
            {
                System.Collections.ArrayList lstVector = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                System.Collections.IEnumerator e = _content.elements();
                if (e == null)
                {
                    lstVector.Add(_content.Value);
                }
                else
                {
                    ContextData.CxsNode element = null;
                    ContextData.IntegerProcess integerProcess = null;
                    // The decoder is created once for the whole loop, and only when nodes hold raw
                    // bytes.
                    if (_processor == null)
                    {
                        integerProcess = new ContextData.IntegerProcess(this);
                    }
                    while (e.MoveNext())
                    {
                        element = (ContextData.CxsNode)e.Current;
                        if (_processor == null)
                        {
                            lstVector.Add(integerProcess.convert(element.Bytes));
                        }
                        else
                        {
                            lstVector.Add(element.Value);
                        }
                    }
                }
                return lstVector;
            }
        }

        /// <summary>
        /// Works like IntegerList, but raw bytes are decoded with StringProcess.convert, one char
        /// per byte; node bytes {72, 105} give "Hi".
        /// </summary>
        public virtual System.Collections.ArrayList StringList
        {
            get
            {
                System.Collections.ArrayList lstVector = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                System.Collections.IEnumerator e = _content.elements();
                if (e == null)
                {
                    lstVector.Add(_content.Value);
                }
                else
                {
                    ContextData.CxsNode element = null;
                    ContextData.StringProcess stringProcess = null;
                    if (_processor == null)
                    {
                        stringProcess = new ContextData.StringProcess(this);
                    }
                    while (e.MoveNext())
                    {
                        element = (ContextData.CxsNode)e.Current;
                        if (_processor == null)
                        {
                            lstVector.Add(stringProcess.convert(element.Bytes));
                        }
                        else
                        {
                            lstVector.Add(element.Value);
                        }
                    }
                }
                return lstVector;
            }
        }

        /// <summary>
        /// Sub content getter.
        /// </summary>
        public virtual System.Collections.ArrayList SubList
        {
            // Single-node storage gives a null enumerator, so the loop is skipped and the list is
            // empty. Array storage gives each node's Sub in insertion order.
            get
            {
                System.Collections.ArrayList lstVector = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                System.Collections.IEnumerator e = _content.elements();
                if (e != null)
                {
                    ContextData.CxsNode element = null;
                    while (e.MoveNext())
                    {
                        element = (ContextData.CxsNode)e.Current;
                        lstVector.Add(element.Sub);
                    }
                }
                return lstVector;
            }
        }

        /// <summary>
        /// For compatibility with ContextData(V1).
        /// </summary>
        public virtual System.Collections.ArrayList TagList
        {
            get // (s)
            {
                return SubList;
            }
        }

        /// <summary>
        /// Null for single-node storage. For array storage, the enumerator is meant to be passed to
        /// getInteger(e), getString(e), getSub or getTag to walk the nodes in order.
        /// </summary>
        public virtual System.Collections.IEnumerator elements()
        {
            return _content.elements();
        }

        /// <summary>
        /// It delete All of CxsNode
        /// </summary>
        public virtual void clear()
        {
            // Leaves _type, _processor and the storage shape unchanged, so later adds follow the
            // same rules as before.
            this._content.clear();
        }

        /// <summary>
        /// Reads the single stored value. Byte data is decoded with IntegerProcess.convert, and
        /// typed data is unboxed.
        /// </summary>
        public virtual int getInteger()
        {
            if (_processor == null)
            {
                return (new ContextData.IntegerProcess(this).convert(_content.Bytes));
            }
            else
            {
                return (int)_content.Value;
            }
        }

        /// <summary>
        /// A null enumerator reads the single value. Otherwise the next node is taken through the
        /// enumerator passed in. A list that is used up returns -1, which a stored -1 cannot be
        /// told apart from.
        /// </summary>
        public virtual int getInteger(System.Collections.IEnumerator e)
        {
            if (e == null)
            {
                return getInteger();
            }

            // getNext advances the caller's enumerator, so each call consumes one node. Calling
            // getInteger(e), getString(e) and getSub in turn on one enumerator reads successive
            // nodes.
            ContextData.CxsNode element = _content.getNext(e);
            if (element == null)
            {
                return -1;
            }
            else
            {
                if (_processor == null)
                {
                    return (new ContextData.IntegerProcess(this).convert(element.Bytes));
                }
                else
                {
                    return (int)element.Value;
                }
            }
        }

        /// <summary>
        /// Needs array storage, because the cast to CxsArray throws InvalidCastException on
        /// single-node storage. i is a list position, not the index stored in Sub.
        /// </summary>
        public virtual int getIntegerAt(int i)
        {
            ContextData.CxsArray outer = (ContextData.CxsArray)_content;
            ContextData.CxsNode element = outer.getNodeAt(i);
            if (element == null && i == 0)
            {
                return (int)_content.Value;
            }

            if (element.isValid())
            {
                if (_processor == null)
                {
                    return (new ContextData.IntegerProcess(this).convert(element.Bytes));
                }
                else
                {
                    return (int)element.Value;
                }
            }
            else
            {
                return -1;
            }
        }

        public virtual int getInt()
        {
            return getInteger();
        }

        public virtual int getInt(System.Collections.IEnumerator e)
        {
            return getInteger(e);
        }

        public virtual int getIntAt(int i)
        {
            return getIntegerAt(i);
        }

        /// <summary>
        /// Reads the single value. Byte data is decoded one char per byte, and typed data is cast
        /// to string.
        /// </summary>
        public virtual System.String getString()
        {
            if (_processor == null)
            {
                return (new ContextData.StringProcess(this).convert(_content.Bytes));
            }
            else
            {
                return (System.String)_content.Value;
            }
        }

        /// <summary>
        /// A null enumerator reads the single value. Otherwise this consumes the next node, and
        /// returns null once the enumerator is used up.
        /// </summary>
        public virtual System.String getString(System.Collections.IEnumerator e)
        {
            if (e == null)
            {
                return getString();
            }

            ContextData.CxsNode element = _content.getNext(e);
            if (element == null)
            {
                return null;
            }
            else
            {
                if (_processor == null)
                {
                    return (new ContextData.StringProcess(this).convert(element.Bytes));
                }
                else
                {
                    return (System.String)element.Value;
                }
            }
        }

        /// <summary>
        /// Needs array storage, like getIntegerAt. A node without a value gives String.Empty, not
        /// null.
        /// </summary>
        public virtual System.String getStringAt(int i)
        {
            ContextData.CxsArray outer = (ContextData.CxsArray)_content;
            ContextData.CxsNode element = outer.getNodeAt(i);
            if (element == null && i == 0)
            {
                return (System.String)_content.Value.ToString();
            }

            if (element.isValid())
            {
                if (_processor == null)
                {
                    return (new ContextData.StringProcess(this).convert(element.Bytes).ToString());
                }
                else
                {
                    return element.Value.ToString();
                }
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Unlike getStringAt(int), raw bytes are decoded with the given encoding, so multi-byte
        /// text can round-trip. Typed values are returned through ToString.
        /// </summary>
        public virtual System.String getStringAt(int i, Encoding encoding, ILogger logger)
        {
            ContextData.CxsArray outer = (ContextData.CxsArray)_content;
            ContextData.CxsNode element = outer.getNodeAt(i);
            if (element == null && i == 0)
            {
                return (System.String)_content.Value.ToString();
            }

            if (element.isValid())
            {
                if (_processor == null)
                {
                    // Reinterprets the stored sbyte[] as byte[] through an object reference,
                    // without copying, which the runtime allows for these two array types.
                    byte[] ret = (byte[])(object)element.Bytes;
                    var str = encoding.GetString(ret);
                    // A decode with any encoding whose BodyName is not "utf-8" is logged at debug
                    // level, with the text and the raw bytes joined by spaces; bytes {72, 105} log
                    // as "72 105".
                    if (encoding.BodyName.ToLowerInvariant() != "utf-8")
                    {
                        logger.LogDebug("getStringAt Encoding is not a default value={0}, bmsg={1}", str, string.Join(" ", ret));
                    }
                    return str;
                }
                else
                {
                    return element.Value.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Byte data is returned as the very array the node holds, so changes made by the caller
        /// reach the stored value. Typed data goes through the processor's castDown: strings become
        /// one sbyte per char, and ints give null.
        /// </summary>
        public virtual sbyte[] getBytes()
        {
            if (_processor == null)
            {
                return (_content.Bytes);
            }
            else
            {
                return _processor.castDown(_content.Value);
            }
        }

        /// <summary>
        /// Reads e.Current without calling MoveNext, so the caller must have advanced e already.
        /// Unlike the other enumerator getters, it does not consume a node.
        /// </summary>
        public virtual sbyte[] getBytes(System.Collections.IEnumerator e)
        {
            ContextData.CxsNode element = (ContextData.CxsNode)e.Current;
            if (element == null)
            {
                return null;
            }
            else
            {
                if (_processor == null)
                {
                    return element.Bytes;
                }
                else
                {
                    return _processor.castDown(element.Value);
                }
            }
        }

        /// <summary>
        /// Needs array storage. A node without a value gives null.
        /// </summary>
        public virtual sbyte[] getBytesAt(int i)
        {
            ContextData.CxsArray outer = (ContextData.CxsArray)_content;
            ContextData.CxsNode element = outer.getNodeAt(i);
            if (element.isValid())
            {
                if (_processor == null)
                {
                    return element.Bytes;
                }
                else
                {
                    return _processor.castDown(element.Value);
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// It will be used at terminal state classification.
        /// </summary>
        public virtual int getSub(System.Collections.IEnumerator e)
        {
            // Consumes one node and gives CDATA_INTEGER_ERROR (-9999) once the enumerator is used
            // up. The unboxing cast needs Sub to be a boxed int, as the indexed adds store it; a
            // tag string or a null Sub throws.
            ContextData.CxsNode element = _content.getNext(e);
            if (element == null)
            {
                return CDATA_INTEGER_ERROR;
            }
            else
            {
                return (int)element.Sub;
            }
        }

        /// <summary>
        /// It is obsolete method using for internal data accessing. Because Returned value of 'getSub()' was changed to object-type now.
        /// </summary>
        public virtual System.Object getTag(System.Collections.IEnumerator e)
        {
            // Returns Sub as an object, so it works for tag strings and integer indexes alike, and
            // gives null once the enumerator is used up.
            ContextData.CxsNode element = _content.getNext(e);
            if (element == null)
            {
                return null;
            }
            else
            {
                return element.Sub;
            }
        }

        /// <summary>
        /// It is obsolete method using for internal data accessing.
        /// </summary>
        public virtual System.Object getSubAt(int i)
        {
            // Single-node storage keeps the base getSubAt, which returns null.
            return this._content.getSubAt(i);
        }

        /// <summary>
        /// Adding a string-type value using in processed by ContextData overly.
        /// 
        /// This type value will be used in USB-adapter and RCP-adapter adapters.
        /// </summary>
        public virtual void addBytes(byte[] a)
        {
            // Creates storage only when none exists yet. The storage is a single node of type
            // CDATA_TYPE_BYTES, and _processor stays null, so getters decode the bytes on read.
            if (_content == null && _processor == null)
            {
                this._content = new CxsNode(this);
                this._type = CDATA_TYPE_BYTES;
            }

            // Stores a clone, so later changes to the caller's array do not reach the stored
            // value. The Sub is then reset so the node carries no index or tag.
            byte[] copy = (byte[])a.Clone();
            this._content.Value = copy;
            ((ContextData.CxsNode)_content).Sub = null;
        }

        /// <summary>
        /// A index-containing value.
        /// </summary>
        public virtual void addBytes(byte[] a, int index)
        {
            // The first call creates array storage; each call appends one node with a copy of the
            // bytes and the index in Sub. Indexes are not checked for order or duplicates, and the
            // At getters use list position, not this index.
            if (_content == null && _processor == null)
            {
                this._content = new ContextData.CxsArray(this);
                _type = CDATA_TYPE_BYTES;
            }
            ContextData.CxsNode node = new ContextData.CxsNode(this);
            byte[] copy = (byte[])a.Clone();
            node.Value = copy;
            node.Sub = index;
            _content.addNode(node);
        }

        /// <summary>
        /// A tag-containing value.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="tag"></param>(Set a valid value without "_tag"-Prefix)
        public virtual void addTaggedBytes(sbyte[] a, System.String tag)
        {
            if (_content == null && _processor == null)
            {
                this._content = new ContextData.CxsArray(this);
                _type = CDATA_TYPE_BYTES;
            }
            ContextData.CxsNode node = new ContextData.CxsNode(this);
            sbyte[] copy = (sbyte[])a.Clone();
            node.Value = copy;
            // With Key "dev." the tag "dev.name" is stored as "name", and "other" is stored
            // unchanged. With Key null, the whole tag is kept.
            if (_key == null)
            {
                node.Sub = tag;
            } 
            else if (tag.StartsWith(_key))
            {
                node.Sub = tag.Substring(_key.Length);
            }
            else
            {
                node.Sub = tag;
            }
            _content.addNode(node);
        }

        /// <summary>
        /// The first call creates single-value storage, and the string is stored through Value.
        /// </summary>
        public virtual void addString(System.String value)
        {
            // The first call creates single-node storage with a StringProcess; later calls
            // overwrite the one value.
            if (_content == null && _processor == null)
            {
                System.Object storage = new ContextData.CxsNode(this);
                System.Object processor;
                processor = new ContextData.StringProcess(this);

                this._content = (ContextData.CxStorage)storage;
                _processor = (ContextData.CxProcess)processor;
                _type = CDATA_TYPE_STRING;
            }
            _content.Value = (_processor.cast(value));
        }

        /// <summary>
        /// The first call creates array storage with a StringProcess; each call appends a node
        /// holding the string and its index.
        /// </summary>
        public virtual void addString(System.String value, int index)
        {
            if (_content == null && _processor == null)
            {
                System.Object storage = new ContextData.CxsArray(this);
                System.Object processor;
                processor = new ContextData.StringProcess(this);

                this._content = (ContextData.CxStorage)storage;
                _processor = (ContextData.CxProcess)processor;
                _type = CDATA_TYPE_STRING;
            }
            ContextData.CxsNode node = new ContextData.CxsNode(this);
            node.Value = (_processor.cast(value));
            node.Sub = index;
            _content.addNode(node);
        }

        /// <summary>
        /// Silently ignored when the data already holds another type, because initIntegerArray then
        /// returns false.
        /// </summary>
        public virtual void addInt(int value, int index)
        {
            if (initIntegerArray())
            {
                ContextData.CxsNode node = new ContextData.CxsNode(this);
                node.Value = (_processor.cast(value));
                node.Sub = index;
                _content.addNode(node);
            }
        }

        /// <summary>
        /// Overwrites the single value. It is ignored when the data already holds a non-integer
        /// type.
        /// </summary>
        public virtual void addInt(int value)
        {
            if (initIntegerNode())
            {
                _content.Value = (_processor.cast(value));
            }
        }

        /// <summary>
        /// Same effect as addInt(value): the ref value is only read and boxed, never changed.
        /// </summary>
        public virtual void addInteger(ref int value)
        {
            if (initIntegerNode())
            {
                _content.Value = (value);
            }
        }

        public virtual void addInteger(ref int value, int index)
        {
            if (initIntegerArray())
            {
                ContextData.CxsNode node = new ContextData.CxsNode(this);
                node.Value = (value);
                node.Sub = index;
                _content.addNode(node);
            }
        }

        /// <summary>
        /// It is internal process
        /// </summary>
        private bool initIntegerNode()
        {
            // The first call creates single-node storage with an IntegerProcess. Later calls
            // return true only for integer data, whatever shape the existing storage has.
            if (_content == null && _processor == null)
            {
                System.Object storage = new ContextData.CxsNode(this);
                System.Object processor;
                processor = new ContextData.IntegerProcess(this);

                this._content = (ContextData.CxStorage)storage;
                _processor = (ContextData.CxProcess)processor;
                _type = CDATA_TYPE_INTEGER;
            }
            else
            {
                if (_type != CDATA_TYPE_INTEGER)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same as initIntegerNode, except that the first call creates array storage.
        /// </summary>
        private bool initIntegerArray()
        {
            if (_content == null && _processor == null)
            {
                System.Object storage = new ContextData.CxsArray(this);
                System.Object processor;
                processor = new ContextData.IntegerProcess(this);

                this._content = (ContextData.CxStorage)storage;
                _processor = (ContextData.CxProcess)processor;
                _type = CDATA_TYPE_INTEGER;
            }
            else
            {
                if (_type != CDATA_TYPE_INTEGER)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
