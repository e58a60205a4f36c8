using System;
using System.Collections.Generic;
using Jalrovik.LocalDeviceComponents.CommandCodec.Model;
using Jalrovik.LocalDeviceComponents.CommandCodec.Operators;

namespace Jalrovik.LocalDeviceComponents.CommandCodec
{
	/// <summary>
	/// Resolves the model and its logic table once at construction; every later call reuses them
	/// and builds a fresh operator per request.
	/// </summary>
	public class CommandCodec : IDisposable
	{
		/// <summary>
		/// Property ids the local device agent names: the ids 017's device controllers send
		/// (SerialNumber 5012, MacAddress 5016) and the two its GetProperty gives (0x1532, 0x1519).
		/// </summary>
		public enum PropertySet
		{
			PRODUCT_SERIAL_N = 5012,
			PRODUCT_MAC_ADDR = 5016,
			ALL_ERRORS = 0x1519,
			JOB_END_NOTICE = 0x1532
		}

		/// <summary>
		/// The index GetPropertyValue takes: NONE (0) asks for the whole value, not one entry.
		/// </summary>
		public enum OptionSet
		{
			NONE = 0
		}

		/// <summary>
		/// Creates CommandCodec object. That represent all needed methods for getting property commands and property values.
		/// </summary>
		/// <param name="modelName"></param>
		/// <param name="firmwareVersion"></param>
		/// <exception cref="ModelNotSupportedException"></exception>
		/// <exception cref="CommandCodecException"></exception>
		public CommandCodec(string modelName, string firmwareVersion)
		{
			try
			{
				Log.PutVersion();
				this.modelName = modelName;
				this.firmwareVersion = firmwareVersion;
				// An unknown model name falls back to the generic default model, so null here only
				// happens if that entry is absent too.
				modelInfo = ModelHandler.Instance.GetModelInfo(modelName);
				if (modelInfo == null || modelInfo.supportLevel == SupportLevel.NotSupported) throw new ModelNotSupportedException(modelName);
				// Null when the support level is none of Standard, Extended or ByFirmware;
				// GetOperator would then fail with a null reference, wrapped as
				// CommandCodecException by the callers.
				logicTable = modelInfo.GetLogicTable(this.firmwareVersion);
			}
			catch (CommandCodecException commandCodecException)
			{
				Info("CommandCodec.CommandCodec CommandCodecException modelName = " + modelName + " firmwareVersion = " + firmwareVersion, commandCodecException);
				// Codec exceptions, including ModelNotSupportedException, are rethrown unchanged
				// so callers can catch the specific type.
				throw;
			}
			catch (Exception exception)
			{
				Info("CommandCodec.CommandCodec  Exception modelName = " + modelName + " firmwareVersion = " + firmwareVersion, exception);
				// Any other failure, such as a malformed firmware string in the version check, is
				// wrapped so callers only ever see CommandCodecException.
				throw new CommandCodecException("Cannot initialize CommandCodec: firmwareVersion = " + firmwareVersion, exception, modelName);
			}
		}

		/// <summary>
		/// Returns the subcommand for the given property id. Usually, 
		/// there is one command per property, but for some properties 
		/// you should make several separate command calls. 
		/// The GetInitializeCommand returns such of the commands
		/// </summary>
		/// <param name="propertyId"></param>
		/// <returns></returns>
		/// <exception cref="CommandCodecException"></exception>
		public string GetInitializeCommand(int propertyId)
		{
			try
			{
				BaseOperator op = GetOperator(propertyId);

				// Operators that do not override this return an empty string, meaning no separate
				// initializing command is needed.
				string result = op.GetInitializeCommand();

				Debug(string.Format("GetInitializeCommand(): property id is {0}. RETURNING {1}", propertyId, result ?? "<null>"));

				return result;
			}
			catch (CommandCodecException commandCodecException)
			{
				Info("CommandCodec.GetInitializeCommand CommandCodecException propertyId = " + propertyId, commandCodecException);
				throw;
			}
			catch (Exception exception)
			{
				Info("Exception propertyId = " + propertyId, exception);
				throw new CommandCodecException("Cannot initilize property id: propertyId = " + propertyId, exception, modelName);
			}
		}


		/// <summary>
		/// Returns command for getting the property value
		/// </summary>
		/// <param name="initResult"></param>
		/// <param name="propertyId"></param>
		/// <exception cref="CommandCodecException"></exception>
		/// <returns></returns>
		public string GetPropertyCommand(string initResult, int propertyId)
		{
			try
			{
				BaseOperator op = GetOperator(propertyId);

				string result = op.GetCommand(initResult);

				Debug(string.Format("GetPropertyCommand(): property id is {0}. RETURNING {1}", propertyId, result ?? "<null>"));

				return result;
			}
			catch (CommandCodecException commandCodecException)
			{
				Info("CommandCodec.GetPropertyCommand CommandCodecException propertyId = " + propertyId + " initResult =" + initResult, commandCodecException);
				throw;
			}
			catch (Exception exception)
			{
				Info("CommandCodec.GetPropertyCommand Exception propertyId = " + propertyId + " initResult =" + initResult, exception);
				throw new CommandCodecException("Cannot get property command: propertyId =" + propertyId + " initResult =" + initResult, exception, modelName);
			}
		}

		/// <summary>
		/// Gets the property value.
		/// </summary>
		/// <param name="commandResult"></param>
		/// <param name="propertyId"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		/// <exception cref="CommandCodecException"></exception>
		public string GetPropertyValue(string commandResult, int propertyId, int index)
		{
			try
			{
				BaseOperator @operator = GetOperator(propertyId);
				string value = @operator.GetValue(commandResult, index);

				// Calls Log.Debug directly, so this line lacks the model-name prefix the other
				// methods add.
				Log.Debug(string.Format("GetPropertyValue(): property id is {0}. RETURNING {1}", propertyId, value ?? "<null>"));

				return value;
			}
			catch (CommandCodecException commandCodecException)
			{
				Info("CommandCodec.GetPropertyValue CommandCodecException propertyId = " + propertyId + " commandResult =" + commandResult + " index =" + index, commandCodecException);
				throw;
			}
			catch (Exception exception)
			{
				Info("CommandCodec.GetPropertyValue Exception propertyId = " + propertyId + " commandResult =" + commandResult + " index =" + index, exception);
				throw new CommandCodecException("Cannot get property value: propertyId =" + propertyId + " commandResult =" + commandResult + " index =" + index, exception, modelName);
			}
		}

		/// <summary>
		///Returns correct operator for the property id and for the model name given in the constructor
		/// </summary>
		/// <param name="propertyId"></param>
		/// <returns></returns>
		/// <exception cref="PropertyNotSupportedException"></exception>		
		public BaseOperator GetOperator(int propertyId)
		{
			int logicType;
			// A missing id leaves logicType at 0, so absent ids and ids mapped to type 0 are both
			// reported as unsupported.
			logicTable.TryGetValue(propertyId, out logicType);
			if (logicType == 0) throw new PropertyNotSupportedException(propertyId, modelName);
			// Throws PropertyNotSupportedException when no operator class is registered for the
			// id.
			string operatorName = ModelHandler.Instance.GetOperatorName(propertyId, modelName);
			// Type.GetType with a namespace-qualified name and no assembly searches only the
			// calling assembly and mscorlib, so operator classes must live in this assembly.
			Type type = Type.GetType(operatorName);
			// Operators need a public parameterless constructor.
			BaseOperator op = (BaseOperator)Activator.CreateInstance(type);
			op.SetLogicType(logicType);
			op.SetModelName(modelName);
			return op;
		}

		/// <summary>
		/// Returns list of all property ids that the component supports.
		/// </summary>
		/// <returns></returns>
		public static List<int> GetSupportedProperties()
		{
			return ModelHandler.Instance.GetSupportedProperties();
		}

		public void Dispose()
		{
		}

		private readonly string modelName;
		private readonly ModelInfo modelInfo;
		private readonly string firmwareVersion;
		private readonly Dictionary<int, int> logicTable;

		private void Info(string message, Exception e)
		{
			Log.Info("[" + modelName + "]: " + message, e);
		}

		private void Debug(string message)
		{
			Log.Debug("[" + modelName + "]: " + message);
		}
	}

	/// <summary>
	/// Exceptions from the CommandCodec component
	/// </summary>
	public class CommandCodecException : Exception
	{
		/// <summary>
		/// Name of the model
		/// </summary>
		public string ModelName { get; protected set; }

		public CommandCodecException(string message) : base(message) { }

		public CommandCodecException(string message, string modelName) : base(message) { ModelName = modelName; }

		public CommandCodecException(string message, Exception innerException, string modelName) : base(message, innerException) { ModelName = modelName; }

		/// <summary>
		/// ModelName is null for exceptions built with the message-only constructor, giving a "[]"
		/// prefix.
		/// </summary>
		public override string ToString()
		{
			return "[" + ModelName + "] " + base.ToString();
		}
	}

	/// <summary>
	/// Exception that means that device model is not supported.
	/// </summary>
	public class ModelNotSupportedException : CommandCodecException
	{
		public ModelNotSupportedException(string modelName)
			: base("Model is not supported.")
		{
			ModelName = modelName;
		}
	}

	/// <summary>
	/// Exception for unsupported properties
	/// </summary>
	public class PropertyNotSupportedException : CommandCodecException
	{

		/// <summary>
		/// Id property
		/// </summary>
		public int PropertyId { get; protected set; }

		public PropertyNotSupportedException(int propertyId, string modelName)
			: base("Property is not supported: " + propertyId, modelName)
		{
			PropertyId = propertyId;
		}
	}

	/// <summary>
	/// Exception for unexpected responses
	/// </summary>
	public class UnexpectedResponseException : CommandCodecException
	{
		public UnexpectedResponseException(string response)
			: base("Unexpected response: " + response)
		{
		}
	}
}
