/*
 * Keeps one shared ModelHandler that maps property ids to operator class names, read from the
 * embedded Operators.xml. It also loads per-model settings from the embedded Models.xml on first
 * request and caches them. Logic tables are seeded with every operator id, so Init must load the
 * operator names before any model is read. A model name not found in the XML falls back to the
 * generic default entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Model
{
	public class ModelHandler
	{
		private ModelHandler()
		{
		}

		private Dictionary<string, ModelInfo> models = new Dictionary<string, Model.ModelInfo>();

		private Dictionary<int, string> operatorNames;

		private static ModelHandler instance = null;

		public static ModelHandler Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ModelHandler();
					// Init runs on first access only. It fills operatorNames, which LoadLogicTable
					// and GetSupportedProperties both rely on.
					instance.Init();
				}
				return instance;
			}
		}

		private void Init()
		{
			this.loadOperatorNames();
		}

		private const string OPERATOR_PACKAGE_NAME = "Jalrovik.LocalDeviceComponents.CommandCodec.Operators.";

		private const string GenericModelName = "_Any new model(Default)";

		private const string FilePathOperators = "Jalrovik.LocalDeviceComponents.CommandCodec.Model.Operators.xml";

		private const string FilePathModels = "Jalrovik.LocalDeviceComponents.CommandCodec.Model.Models.xml";

		private const string SearchModelsString = "//model";

		private const string AttributeName_id = "id";

		private const string ElementName_op = "op";

		private const string AttributeName_name = "name";

		private const string AttributeName_mfv = "mfv";

		private const string AttributeName_type = "type";

		private const string AttributeName_default_type = "default-type";

		private const string AttributeName_sl = "sl";

		private const string ElementName_logic_table = "logic-table";

		private const string ElementName_logic_table_ext = "logic-table-ext";

		private void loadOperatorNames()
		{
			this.operatorNames = new Dictionary<int, string>();

			Stream stream = GetType().Assembly.GetManifestResourceStream(FilePathOperators);
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);

			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				// Only direct children named "op" are read. A repeated id makes Dictionary.Add
				// throw.
				if (node.Name == ElementName_op)
				{
					int id = int.Parse(node.Attributes[AttributeName_id].Value);
					string name = node.Attributes[AttributeName_name].Value;
					operatorNames.Add(id, name);
				}
			}

			stream.Close();
		}

		internal ModelInfo GetModelInfo(string modelName)
		{
			ModelInfo mi = null;

			if (!models.TryGetValue(modelName, out mi))
			{
				// The fallback result is cached under the requested name. If both lookups return
				// null, null is cached, and CommandCodec then throws ModelNotSupportedException.
				mi = LoadModelInfo(modelName) ?? LoadModelInfo(GenericModelName);
				models[modelName] = mi;
			}

			return mi;
		}

		internal string GetOperatorName(int propertyId, string modelName)
		{
			string operatorClassName = null;
			if (!operatorNames.TryGetValue(propertyId, out operatorClassName))
			{
				Log.Info("ModelHandler.GetOperatorName Cannot get operator name for propertyId = " + propertyId);
				throw new PropertyNotSupportedException(propertyId, modelName);
			}
			// The namespace prefix lets Type.GetType in CommandCodec.GetOperator resolve the
			// class. For example, "AbsoluteModelNameOp" resolves to
			// "Jalrovik.LocalDeviceComponents.CommandCodec.Operators.AbsoluteModelNameOp".
			return OPERATOR_PACKAGE_NAME + operatorClassName;
		}

		internal List<int> GetSupportedProperties()
		{
			return new List<int>(operatorNames.Keys);
		}

		private ModelInfo LoadModelInfo(string modelName)
		{
			ModelInfo model = null;

			Stream stream = GetType().Assembly.GetManifestResourceStream(FilePathModels);
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);

			XmlNode modelNode = null;
			foreach (XmlNode candidate in doc.SelectNodes(SearchModelsString))
			{
				XmlAttribute nameAttribute = candidate.Attributes == null ? null : candidate.Attributes[AttributeName_name];
				// The first model element whose name attribute matches exactly (case-sensitive) is
				// used.
				if (nameAttribute != null && nameAttribute.Value == modelName)
				{
					modelNode = candidate;
					break;
				}
			}
			if (modelNode != null)
			{
				model = new ModelInfo();
				model.modelName = modelName;
				// The sl integer is cast to SupportLevel. mfv is kept as a string for
				// ModelInfo.CheckFirmware to parse.
				model.supportLevel = (SupportLevel)int.Parse(modelNode.Attributes[AttributeName_sl].Value);
				model.minFirmwareVersion = modelNode.Attributes[AttributeName_mfv].Value;

				// A model without one of the table elements leaves that table null.
				foreach (XmlNode node in modelNode.ChildNodes)
				{
					if (node.Name == ElementName_logic_table)
					{
						model.logicTableStandard = LoadLogicTable(node);
					}
					else if (node.Name == ElementName_logic_table_ext)
					{
						model.logicTableExtended = LoadLogicTable(node);
					}
				}
			}
			stream.Close();

			return model;
		}

		private Dictionary<int, int> LoadLogicTable(XmlNode logicTableNode)
		{
			Dictionary<int, int> logicTable = new Dictionary<int, int>();
			// Every known operator id first gets default-type, then child elements override single
			// ids. GetOperator treats 0 as unsupported, so with default-type 0 and one child
			// id=5012 type=2, only 5012 is usable.
			int defaultType = int.Parse(logicTableNode.Attributes[AttributeName_default_type].Value);

			foreach (int id in operatorNames.Keys)
			{
				logicTable.Add(id, defaultType);
			}

			foreach (XmlNode node in logicTableNode.ChildNodes)
			{
				// Each child needs both id and type attributes. An id not listed in Operators.xml
				// is still added.
				logicTable[int.Parse(node.Attributes[AttributeName_id].Value)] = int.Parse(node.Attributes[AttributeName_type].Value);
			}

			return logicTable;
		}
	}
}
