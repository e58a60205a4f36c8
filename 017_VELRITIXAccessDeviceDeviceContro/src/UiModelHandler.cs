using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using VELRITIX.AccessDevice.DeviceController.Core.Common;
using VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser;
using System.Xml;
namespace VELRITIX.AccessDevice.DeviceController
{
	public class UiModelHandler : ModelHandler
	{
		public const string RW = "ReadWrite";
		public const string RO = "ReadOnly";
		public const string NA = "NotSupported";
		private static UiModelHandler instance;
		private Hashtable supportedTypes;                      // <filename, table>
		private Hashtable supportedParameter;                  // <key, arraylist>
		private Hashtable supportedParameterPositions;
		private static string relativePathPrs = System.IO.Path.Combine("def", "prs");
		private static string relativePath_fg = System.IO.Path.Combine("def", "_3d");
		/** the flag group hashtable, <flagFile, patternTable> */
		private Hashtable optionFlags;  // <String, Hashtable>

		private UiModelHandler()
		{
			// The model table is loaded here, before any lookup that calls getModel.
			init();
			loadOperatorName();
			base.loadModelTable();
			this.supportedTypes = System.Collections.Hashtable.Synchronized(new Hashtable(1));
			optionFlags = System.Collections.Hashtable.Synchronized(new Hashtable(1));
		}

		/// <summary>
		/// The single instance is created lazily on first call.
		/// </summary>
		public static UiModelHandler getUiModelHandler()
		{
			if (instance == null)
			{
				instance = new UiModelHandler();
			}
			return instance;
		}

		public virtual string getUiAttribute(int propID, string modelName)
		{
			ModelHandler.Logic logic = getLogic(propID, modelName);
			if (logic == null)
			{
				return null;
			}
			string access = logic.Access;
			// The access code must be exactly "na", "rw" or "ro"; any other value, including a
			// different case, returns null.
			if (access.Equals("na"))
			{
				return NA;
			}
			else if (access.Equals("rw"))
			{
				return RW;
			}
			else if (access.Equals("ro"))
			{
				return RO;
			}
			return null;
		}

		public virtual string getUiWsdlAttribute(int propID, string modelName)
		{
			ModelHandler.Logic logic = getLogic(propID, modelName);
			if (logic == null)
			{
				return null;
			}
			// Same mapping as getUiAttribute, but taken from the WSDL access field.
			string access = logic.WsdlAccess;
			if (access.Equals("na"))
			{
				return NA;
			}
			else if (access.Equals("rw"))
			{
				return RW;
			}
			else if (access.Equals("ro"))
			{
				return RO;
			}
			return null;
		}

		public virtual string getSupportedType(int propID, string modelName)
		{
			// UI tables are cached per UI file, so models sharing a file share one table.
			string filename = getModel(modelName).UiFile;
			Hashtable stb = (Hashtable)this.supportedTypes[filename];
			if (stb == null)
			{
				stb = loadSupportedType(filename);
			}
			// Table keys are the id attribute strings, so propID is converted with the same
			// decimal form. Null means the property is not listed for this model's UI file.
			return (string)stb[Convert.ToString(propID)];
		}

		public virtual ArrayList getSupportedParameter(int propID, string supportedType)
		{
			// The key is the property id followed directly by the type: 123 and "A" give "123A".
			// The type attribute in SupportedParameter.xml must already hold this combined form.
			string key = propID.ToString() + supportedType;
			// The file is parsed once, on first use. The handler's constructor creates the table,
			// so later calls skip parsing even when the file name is null.
			if (supportedParameter == null)
			{
				ParseSupportedParameterXmlHandler psh = new ParseSupportedParameterXmlHandler(this);
				CreateParser sp = new CreateParser(psh);
				GetType();
				if (psh.getFileName() != null)
				{
					sp.Parse(psh.getFileName());
				}
			}
			if (!supportedParameter.Contains(key) || supportedParameter[key] == null)
			{
				return null;
			}
			// A copy is returned so callers cannot change the cached list.
			return new ArrayList((ArrayList)supportedParameter[key]);
		}

		public virtual Dictionary<string, int> getSupportedParameterPosition(int propID)
		{
			if (supportedParameterPositions == null)
			{
				ParseSupportedParameterPositionsXmlHandler psh = new ParseSupportedParameterPositionsXmlHandler(this);
				CreateParser sp = new CreateParser(psh);
				if (psh.getFileName() != null)
				{
					sp.Parse(psh.getFileName());
				}
			}
			if (!supportedParameterPositions.Contains(propID.ToString()) || supportedParameterPositions[propID.ToString()] == null)
			{
				return null;
			}
			// A copy is returned so callers cannot change the cached positions.
			return new Dictionary<string, int>((Dictionary<string, int>)supportedParameterPositions[propID.ToString()]);
		}
		/**
		 * <p>
		 * Description: Loads the Supported DeviceInfo (PaperSource(PSource),
		 * OutputTray(OC_Pt), Punch(PU)) Parameters of property and Supported Type
		 * information of products to the hash table from UI xml files.
		 * </p>
		 *
		 * @param filename
		 */
		private Hashtable loadSupportedType(String filename)
		{
			ParseUiXmlHandler xml = new ParseUiXmlHandler(this, filename);
			CreateParser sp = new CreateParser(xml);
			GetType();
			if (xml.getFileName() != null)
			{
				sp.Parse(xml.getFileName());
			}
			Hashtable temp = xml.getSupportedPropertyTable();
			this.supportedTypes[filename] = temp;
			return temp;
		}

		public virtual int getVenderID(string modelName)
		{
			return getModel(modelName).Vid;
		}

		public virtual int getModelID(string modelName)
		{
			return getModel(modelName).Mid;
		}

		public virtual int getOptionFlag(ArrayList optionList, String modelName)
		{
			// A model without a flag file has no option flags.
			string mname = getModel(modelName).FlagFile;
			if (mname == null)
			{
				return -1;
			}
			Hashtable optionFlagTable = (Hashtable)optionFlags[mname];
			if (optionFlagTable == null)
			{
				optionFlagTable = loadFlagGroup(mname);
			}
			// The requested options are normalized with insertFirst false, as the pattern keys
			// were, so the feeder entries keep the same order in both.
			System.Collections.ArrayList temp = ParseFlagGroupXmlHandler.sortOptionList(optionList, false);
			{
				foreach (System.Collections.ArrayList key in optionFlagTable.Keys)
				{
					// A pattern matches only when it has the same number of names and every
					// position is equal after sorting. The first matching pattern in hashtable
					// order wins.
					if (key.Count == optionList.Count)
					{
						bool allEqual = true;
						for (int i = 0; i < key.Count; i++)
						{
							if (!key[i].Equals(temp[i]))
							{
								allEqual = false;
								break;
							}
						}
						if (allEqual)
						{
							return (int)optionFlagTable[key];
						}
					}
				}
			}
			// This lookup is reached only when no pattern matched by content.
			if (optionFlagTable[temp] != null)
			{
				return (int)optionFlagTable[temp];
			}
			// -1 means no flag file for the model or no pattern for this option set.
			return -1;
		}

		private Hashtable loadFlagGroup(string filename)
		{
			ParseFlagGroupXmlHandler xml = new ParseFlagGroupXmlHandler(this, filename);
			CreateParser sp = new CreateParser(xml);
			GetType();
			if (xml.getFileName() != null)
			{
				sp.Parse(xml.getFileName());
			}
			Hashtable temp = xml.getPatternTable();
			this.optionFlags[filename] = temp;
			return temp;
		}
		// ------------------------------- <INNER CLASS START>------------------------------

		// -------------------------------------------------------------------------------
		/**
		 * <p>
		 * Description: Inner class for a Ui XML file. This inner class provides the
		 * functions that parse the XML and loads a table with the Supported DeviceInfo
		 * (PaperSource(PSource), OutputTray(OC_Pt), Punch(PU)) Parameters of property
		 * and Supported Type information(Like optional Device => plainPaper OPC setting)
		 * of products.
		 * </p>
		 */
		private class ParseUiXmlHandler : DefaultHandler
		{

			private UiModelHandler parent;
			private string filename;
			private bool inList;
			private Hashtable supportedPropertyTable;                           // <id, type> Ex. <1380604, table>

			private void setParent(UiModelHandler value)
			{
				parent = value;
			}
			/**
		 * <p>
		 * Description: This function returns the filename
		 * </p>
		 *
		 * @return
		 */
			public virtual string getFileName()
			{
				return filename;
			}
			/**
		 * <p>
		 * Description: This function returns supportedPropertyTable of product.
		 * </p>
		 *
		 * @return
		 */
			public virtual Hashtable getSupportedPropertyTable()
			{
				return supportedPropertyTable;
			}
			/**
 * <p>
 * Description: This function returns parent.
 * </p>
 *
 * @return
 */
			new public UiModelHandler getParent()
			{
				return parent;
			}

			public ParseUiXmlHandler(UiModelHandler parent, string value)
			{
				setParent(parent);
				StringBuilder wrk = new StringBuilder();
				// The value is the model's UiFile, read as def/prs/ui_<value>.xml.
				wrk.Append("ui_").Append(value).Append(".xml");
				filename = System.IO.Path.Combine(relativePathPrs, wrk.ToString());
				supportedPropertyTable = System.Collections.Hashtable.Synchronized(new Hashtable());
			}

			public ParseUiXmlHandler(UiModelHandler parent)
			{
				setParent(parent);
			}
			/**
		 * <p>
		 * Description: This handles the end tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void EndElement(XmlReader reader)
			{
				if (reader.Name.Equals("supported-list"))
				{
					inList = false;
				}
			}
			/**
		 * <p>
		 * Description: This handles the start tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void StartElement(XmlReader reader)
			{
				// Every element nested inside supported-list is read as an entry that maps its id
				// attribute to its type attribute. A later duplicate id overwrites the earlier
				// one.
				if (reader.Name.Equals("supported-list"))
				{
					inList = true;
				}
				else if (inList)
				{
					supportedPropertyTable[reader.GetAttribute("id")] = reader.GetAttribute("type");
				}
			}
		}
		// --------------------------------------------------------------------------------
		/**
		 * <p>
		 * Description: Inner class for the Supported Parameter XML file. This inner
		 * class provides the functions that parse the XML and loads a table with the
		 * supported parameter values of each property type.
		 * </p>
		 */
		private class ParseSupportedParameterXmlHandler : DefaultHandler
		{

			private UiModelHandler parent;
			private readonly string filename = System.IO.Path.Combine(relativePathPrs, "SupportedParameter.xml");
			private bool value;
			private string type;
			private System.Collections.ArrayList arrList;
			private void setParent(UiModelHandler value)
			{
				parent = value;
			}
			/**
		 * <p>
		 * Description: This function returns the filename.
		 * </p>
		 *
		 * @return
		 */
			public virtual string getFileName()
			{
				return filename;
			}
			/**
		 * <p>
		 * Description: This function returns parent.
		 * </p>
		 *
		 * @return
		 */
			new public UiModelHandler getParent()
			{
				return parent;
			}

			public ParseSupportedParameterXmlHandler(UiModelHandler parent)
			{
				setParent(parent);
				getParent().supportedParameter = System.Collections.Hashtable.Synchronized(new Hashtable());
			}
			/**
		 * <p>
		 * Description: This handles the end tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void EndElement(XmlReader reader)
			{
				if (reader.Name.Equals("property"))
				{
					// The list is stored at the end of each property, so a value outside any
					// property is added to the previous property's list.
					getParent().supportedParameter[type] = arrList;
					value = false;
				}
			}
			/**
		 * <p>
		 * Description: This handles the start tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void StartElement(XmlReader reader)
			{
				string tag = reader.Name;
				if (tag.Equals("property"))
				{
					type = reader.GetAttribute("type");
					arrList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
				}
				else if (tag.Equals("value"))
				{
					value = true;
				}
			}

			/// <summary>
			/// Only the first text chunk after a value start tag is kept. The flag is then cleared,
			/// so text split into several chunks keeps only its first part.
			/// </summary>
			public override void Characters(string s)
			{
				if (value)
				{
					arrList.Add(s);
					value = false;
				}
			}
		}
		// --------------------------------------------------------------------------------
		/**
		 * <p>
		 * Description: Inner class for a Ui XML file. This inner class provides the
		 * functions that parse the XML and loads a table with the Supported Parameter
		 * Positions of product.
		 * </p>
		 */
		private class ParseSupportedParameterPositionsXmlHandler : DefaultHandler
		{

			private UiModelHandler parent;
			private string filename = System.IO.Path.Combine(relativePathPrs, "SupportedParameterPositions.xml");
			private string type;
			private System.Collections.Generic.Dictionary<string, int> parameterPositions;
			private void setParent(UiModelHandler value)
			{
				parent = value;
			}
			/**
		 * <p>
		 * Description: This function returns filename.
		 * </p>
		 *
		 * @return
		 */
			public virtual string getFileName()
			{
				return filename;
			}
			/**
		 * <p>
		 * Description: This function returns parent.
		 * </p>
		 *
		 * @return
		 */
			new public UiModelHandler getParent()
			{
				return parent;
			}

			public ParseSupportedParameterPositionsXmlHandler(UiModelHandler parent)
			{
				setParent(parent);
				getParent().supportedParameterPositions = System.Collections.Hashtable.Synchronized(new Hashtable());
			}
			/**
		 * <p>
		 * Description: This handles the end tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void EndElement(XmlReader reader)
			{
				string tag = reader.Name;
				if (tag.Equals("property"))
				{
					// The type attribute alone is the key here, matched against propID as a
					// string.
					getParent().supportedParameterPositions[type] = parameterPositions;
				}
			}
			/**
		 * <p>
		 * Description: This handles the start tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void StartElement(XmlReader reader)
			{
				string tag = reader.Name;
				if (tag.Equals("property"))
				{
					type = reader.GetAttribute("type");
					parameterPositions = new Dictionary<string, int>();
				}
				else if (tag.Equals("value"))
				{
					string name = reader.GetAttribute("name");
					int index = 0;
					// A value whose index attribute is missing or not an integer is left out of
					// the positions.
					if (int.TryParse(reader.GetAttribute("index"), out index))
					{
						parameterPositions[name] = index;
					}
				}
			}

			public override void Characters(string s)
			{
			}
		}
		// --------------------------------------------------------------------------------
		/**
		 * <p>
		 * Description: Inner class for a Flag Group XML file. This inner class provides
		 * the functions that parse the XML and loads a table with the Option Flag
		 * information of products.
		 * </p>
		 */
		private class ParseFlagGroupXmlHandler : DefaultHandler
		{

			private UiModelHandler parent;
			private string filename;
			private Hashtable patternTable;                           // <id, table>

			private void setParent(UiModelHandler value)
			{
				parent = value;
			}
			/**
		 * <p>
		 * Description: This function returns filename.
		 * </p>
		 *
		 * @return
		 */
			public virtual string getFileName()
			{
				return filename;
			}
			/**
		 * <p>
		 * Description: This function returns patternTable.
		 * </p>
		 *
		 * @return
		 */
			public virtual Hashtable getPatternTable()
			{
				return patternTable;
			}
			/**
 * <p>
 * Description: This function returns parent.
 * </p>
 *
 * @return
 */
			new public UiModelHandler getParent()
			{
				return parent;
			}

			public ParseFlagGroupXmlHandler(UiModelHandler parent, string value)
			{
				setParent(parent);
				StringBuilder wrk = new StringBuilder();
				// The value is the model's FlagFile, read as def/_3d/fg_<value>.xml.
				wrk.Append("fg_").Append(value).Append(".xml");
				filename = System.IO.Path.Combine(relativePath_fg, wrk.ToString());
				patternTable = System.Collections.Hashtable.Synchronized(new Hashtable());
			}
			/**
		 * <p>
		 * Description: This handles the end tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void EndElement(XmlReader reader)
			{
				string tag = reader.Name;
				if (tag.Equals("pattern-list"))
				{
				}
			}
			/**
		 * <p>
		 * Description: This handles the start tags in the XML file.
		 * </p>
		 *
		 * @param reader
		 */
			public override void StartElement(XmlReader reader)
			{
				string tag = reader.Name;
				if (tag.Equals("pattern-list"))
				{
					// root element; patterns follow as child elements
				}
				else
				{
					// A pattern id joins the option names with "_", for example "A_PF-730_B". The
					// names are sorted the same way as a request so they can be compared position
					// by position.
					VELRITIX.AccessDevice.DeviceController.Core.Common.Tokenizer wrk = new VELRITIX.AccessDevice.DeviceController.Core.Common.Tokenizer(reader.GetAttribute("id"), "_");
					System.Collections.ArrayList names = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(wrk.Count));
					while (wrk.HasMoreTokens())
					{
						names.Add(wrk.NextToken());
					}
					names = sortOptionList(names, false);
					// The option attribute is read as hexadecimal, so "1A" is stored as 26. A
					// missing or non-hex value throws.
					patternTable[names] = Convert.ToInt32(reader.GetAttribute("option"), 0x10);
				}
			}
			/**
		 * <p>
		 * Description: Sorts the option names alphabetically and moves the paper
		 * feeders PF-730 and PF-740 to the end of the list.
		 * </p>
		 *
		 * @param optionList
		 * @param insertFirst
		 * @return
		 */
			public static System.Collections.ArrayList sortOptionList(System.Collections.ArrayList optionList, bool insertFirst)
			{
				System.Collections.ArrayList feeders = new System.Collections.ArrayList();
				System.Collections.ArrayList sorted = new System.Collections.ArrayList();
				foreach (string option in optionList)
				{
					if (option == "PF-730" || option == "PF-740")
					{
						if (insertFirst)
						{
							feeders.Insert(0, option);
						}
						else
						{
							feeders.Add(option);
						}
					}
					else
					{
						sorted.Add(option);
					}
				}
				sorted.Sort();
				sorted.AddRange(feeders);
				return sorted;
			}
		}
		// -------------------------------- <INNER CLASS END>-------------------------------
	}
}
