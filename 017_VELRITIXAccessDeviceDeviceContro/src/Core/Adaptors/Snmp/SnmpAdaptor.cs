/*
 * Sends SNMP GET, GETNEXT and SET requests to a device and wraps the outcome in SnmpData. The
 * public Send methods turn OIDs and values into a variable list and pass it to SendRequest. For
 * v1/v2 that method builds a community message; for SNMPv3 it first runs engine discovery and
 * picks authentication and privacy providers from the target. SnmpSend does the network exchange
 * with a timeout and retries per attempt. Every request is then logged with values masked by
 * PrintData, and failures come back as an OperationStatus instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
	public class SnmpAdaptor : Adaptor, ISnmpAdaptor
	{
		#region Constructors

		/// <summary>
		/// Static, so one logger is shared by every adaptor instance.
		/// </summary>
		private static readonly ILogger<SnmpAdaptor> _logger = Logger.Create<SnmpAdaptor>();

		public SnmpAdaptor()
		{
			AdaptorName = "Snmp";
		}

		#endregion


		#region Interface Functions

		public SnmpData SendGet(SnmpTarget target, string oid)
		{
			// A null OID yields null rather than an error SnmpData, so callers must check for null
			// as well as the status.
			if (oid == null)
				return null;

			var itemList = new List<Variable>
			{
				new(new ObjectIdentifier(oid))
			};

			return SendRequest(Command.GET, target, itemList);
		}


		public SnmpData SendGet(SnmpTarget target, string[] oidlist)
		{
			if (oidlist == null)
				return null;

			var itemList = new List<Variable>();
			// Each string is parsed into its own ObjectIdentifier with a Null value, and all of
			// them go out in a single GET PDU.
			itemList.AddRange(oidlist.Select(oid => new Variable(new ObjectIdentifier(oid))));

			return SendRequest(Command.GET, target, itemList);
		}


		public SnmpData SendGetNext(SnmpTarget target, string oid)
		{
			if (oid == null)
				return null;

			var itemList = new List<Variable>
			{
				new(new ObjectIdentifier(oid))
			};

			return SendRequest(Command.GETNEXT, target, itemList);
		}


		public SnmpData SendSet(SnmpTarget target, string oid, SnmpValue value)
		{
			if (oid == null || value == null)
				return null;

			SnmpVariable setVariable;

			// value.Type picks both the SNMP variable type and which SnmpValue field carries the
			// payload: 2 and 67 use Num, 3 and 4 use Octet, and 64 uses InetAddress.
			switch (value.Type)
			{
				case 2:
					setVariable = new SnmpVariable(oid, VariableType.Integer, value.Num);
					break;
				case 3:
					setVariable = new SnmpVariable(oid, VariableType.OctetString, value.Octet);
					break;
				case 4:
					setVariable = new SnmpVariable(oid, VariableType.String, value.Octet);
					break;
				case 64:
					setVariable = new SnmpVariable(oid, VariableType.IpAddress, value.InetAddress);
					break;
				case 67:
					setVariable = new SnmpVariable(oid, VariableType.Gauge32, value.Num);
					break;
				default:
					// Any other type code builds a variable from the OID alone, with no value.
					setVariable = new SnmpVariable(oid);
					break;
			}

			var itemList = new List<Variable>
			{
				setVariable.ToVariable()
			};

			return SendRequest(Command.SET, target, itemList);
		}

		#endregion


		/// <summary>
		/// Builds the protocol-specific message, sends it, logs the exchange and maps the outcome
		/// to SnmpData. A valid response with error status 0 becomes data; everything else becomes
		/// a status code.
		/// </summary>
		SnmpData SendRequest(Command operation, SnmpTarget target, List<Variable> value)
		{
			// These stay at their defaults for v1/v2; the v3 branch fills them, and the v3 resend
			// further down reuses privProvider.
			ISnmpMessage message = default;
			IAuthenticationProvider authProvider = default;
			IPrivacyProvider privProvider = default;


			if (target.Protocol == ProtocolVersion.SNMPv3)
			{
				SnmpType type;
				switch (operation)
				{
					case Command.GETNEXT:
						type = SnmpType.GetNextRequestPdu;
						break;
					case Command.GET:
						type = SnmpType.GetRequestPdu;
						break;
					default:
						type = SnmpType.SetRequestPdu;
						break;
				}
				Lextm.SharpSnmpLib.Messaging.Discovery discovery;
				ReportMessage response = default;

				try
				{
					// The discovery PDU type matches the real request, and the returned report
					// gives the engine parameters that the v3 message constructors below need.
					discovery = Messenger.GetNextDiscovery(type);
					var endpoint = new IPEndPoint(target.InetAddress, target.Port);
					response = discovery.GetResponse(target.Timeout, endpoint);
				}
				catch (Exception e)
				{
					_logger.LogError(e, $"SendRequest: {target.InetAddress.ToString()}: {target.Protocol.ToString()}: {operation.ToString()}: Report exception: {e}");
					// If discovery fails, nothing is sent and the failure is returned as a plain
					// Error, not as a connection problem.
					return new SnmpData(OperationStatus.Error);
				}

				if (target.Level == SecLevel.noAuthNoPriv)
				{
					authProvider = DefaultAuthenticationProvider.Instance;
					privProvider = new DefaultPrivacyProvider(authProvider);
				}
				else if (target.Level == SecLevel.authNoPriv || target.Level == SecLevel.authPriv)
				{
					// Authentication keys are built from target.Password. An unknown protocol is
					// logged and falls back to the default provider, so the request is still sent.
					switch (target.AuthProtocol)
					{
						case AuthProtocol.MD5:
							authProvider = new MD5AuthenticationProvider(new OctetString(target.Password));
							break;
						case AuthProtocol.SHA1:
							authProvider = new SHA1AuthenticationProvider(new OctetString(target.Password));
							break;
						case AuthProtocol.SHA224:
							authProvider = new SHA224AuthenticationProvider(new OctetString(target.Password));
							break;
						case AuthProtocol.SHA256:
							authProvider = new SHA256AuthenticationProvider(new OctetString(target.Password));
							break;
						case AuthProtocol.SHA384:
							authProvider = new SHA384AuthenticationProvider(new OctetString(target.Password));
							break;
						case AuthProtocol.SHA512:
							authProvider = new SHA512AuthenticationProvider(new OctetString(target.Password));
							break;
						default:
							_logger.LogError("SendRequest: Undefined SNMPv3 AuthProtocol type: " + target.AuthProtocol);
							authProvider = DefaultAuthenticationProvider.Instance;
							break;
					}

					// For authNoPriv, the default privacy provider sends the PDU unencrypted while
					// still signing it with authProvider.
					if (target.Level == SecLevel.authNoPriv)
					{
						privProvider = new DefaultPrivacyProvider(authProvider);
					}
					else if (target.Level == SecLevel.authPriv)
					{
						switch (target.PrivProtocol)
						{
							case PrivProtocol.DES:
								// Privacy providers wrap authProvider, so encryption always sits
								// on top of the chosen authentication.
								privProvider = new DESPrivacyProvider(new OctetString(target.PrivacyPassword), authProvider);
								break;
							case PrivProtocol.AES128:
								privProvider = new AESPrivacyProvider(new OctetString(target.PrivacyPassword), authProvider);
								break;
							default:
								_logger.LogError("SendRequest: Undefined SNMPv3 PrivProtocol type: " + target.PrivProtocol);
								privProvider = new DefaultPrivacyProvider(authProvider);
								break;
						}
					}
				}

				// Each v3 message carries the discovery report, and a blank or whitespace
				// ContextName is sent as an empty string.
				switch (operation)
				{
					case Command.GET:
						message = new GetRequestMessage(VersionCode.V3,
							Messenger.NextMessageId,
							Messenger.NextRequestId,
							new OctetString(target.User),
							new OctetString(string.IsNullOrWhiteSpace(target.ContextName) ? string.Empty : target.ContextName),
							value,
							privProvider,
							Messenger.MaxMessageSize,
							response);
						break;
					case Command.GETNEXT:
						message = new GetNextRequestMessage(VersionCode.V3,
							Messenger.NextMessageId,
							Messenger.NextRequestId,
							new OctetString(target.User),
							new OctetString(string.IsNullOrWhiteSpace(target.ContextName) ? string.Empty : target.ContextName),
							value,
							privProvider,
							Messenger.MaxMessageSize,
							response);
						break;
					case Command.SET:
						message = new SetRequestMessage(VersionCode.V3,
							Messenger.NextMessageId,
							Messenger.NextRequestId,
							new OctetString(target.User),
							new OctetString(string.IsNullOrWhiteSpace(target.ContextName) ? string.Empty : target.ContextName),
							value,
							privProvider,
							Messenger.MaxMessageSize,
							response);
						break;
					default:
						_logger.LogError($"SendRequest: {target.InetAddress.ToString()}: {target.Protocol.ToString()}: Unknown SNMP command: {operation.ToString()}");
						return new SnmpData(OperationStatus.Error);
				}
			}
			else
			{
				// ***
				// SNMPv1 & 2

				var version = target.Protocol == ProtocolVersion.SNMPv1 ? VersionCode.V2 : target.Protocol == ProtocolVersion.SNMPv2 ? VersionCode.V2 : VersionCode.V1;
				// SET uses the write community and GET/GETNEXT use the read community.
				var community = operation == Command.SET ? new OctetString(target.WriteCommunity) : new OctetString(target.ReadCommunity);

				switch (operation)
				{
					case Command.GET:
						message = new GetRequestMessage(Messenger.NextRequestId, version, community, value);
						break;
					case Command.GETNEXT:
						message = new GetNextRequestMessage(Messenger.NextRequestId, version, community, value);
						break;
					case Command.SET:
						message = new SetRequestMessage(Messenger.NextRequestId, version, community, value);
						break;
					default:
						_logger.LogError($"SendRequest: {target.InetAddress.ToString()}: {target.Protocol.ToString()}: Unknown SNMP command: {operation.ToString()}");
						return new SnmpData(OperationStatus.Error);
				}
			}


			// Send Request
			ISnmpMessage response0 = null;
			// Outcome state that the logging and the final mapping below read. errorMsg is set
			// only for socket failures, exception only for other exceptions, and exceptionError is
			// 1 when a socket-level cause was seen.
			var errorStatus = 0;
			bool isError = false;
			string errorMsg = null;
			StringBuilder exception = null;
			var exceptionError = 0;
			var stopWatch = Stopwatch.StartNew();
			try
			{
				// Blocking with GetAwaiter().GetResult() rethrows the original exception, so a
				// socket timeout reaches the SocketException handler below.
				response0 = SnmpSend(message, target.InetAddress, target.Port, target.Timeout, target.Retry).GetAwaiter().GetResult();

				// A v3 agent may reply with a report instead of a response, for example when its
				// engine time has moved on since discovery.
				if (response0 is ReportMessage)
				{
					// A report with no variables cannot be classified, so it ends the call as an
					// Error without being logged below.
					if (response0.Pdu().Variables.Count == 0)
					{
						_logger.LogError($"SendRequest: {target.InetAddress.ToString()}: {target.Protocol.ToString()}: {operation.ToString()}: Wrong report message");
						return new SnmpData(OperationStatus.Error);
					}

					var id = response0.Pdu().Variables[0].Id;

					// Only a "not in time window" report leads to a repeated request
					if(id != Messenger.NotInTimeWindow)
					{
						_logger.LogError($"SendRequest: {target.InetAddress.ToString()}: {target.Protocol.ToString()}: {operation.ToString()}: Error message: {Messenger.GetErrorMessage(id)}");

						// These four report kinds are treated as credential problems and reported
						// as AuthenticationFailed; other reports become Error.
						if(id == Messenger.AuthenticationFailure || 
							id == Messenger.UnknownSecurityName ||
							id == Messenger.UnsupportedSecurityLevel ||
							id == Messenger.DecryptionError)
						{
							return new SnmpData(OperationStatus.AuthenticationFailed);
						}
						else
						{
							return new SnmpData(OperationStatus.Error);
						}
					}

					// The request is rebuilt with new message and request IDs, and the report just
					// received replaces the discovery report so the agent's current time is used.
					// It is then sent once more.
					switch (operation)
					{
						case Command.GET:
							message = new GetRequestMessage(VersionCode.V3,
								Messenger.NextMessageId,
								Messenger.NextRequestId,
								new OctetString(target.User),
								new OctetString(string.IsNullOrWhiteSpace(target.ContextName) ? string.Empty : target.ContextName),
								value,
								privProvider,
								Messenger.MaxMessageSize,
								response0);
							break;
						case Command.GETNEXT:
							message = new GetNextRequestMessage(VersionCode.V3,
								Messenger.NextMessageId,
								Messenger.NextRequestId,
								new OctetString(target.User),
								new OctetString(string.IsNullOrWhiteSpace(target.ContextName) ? string.Empty : target.ContextName),
								value,
								privProvider,
								Messenger.MaxMessageSize,
								response0);
							break;
						case Command.SET:
							message = new SetRequestMessage(VersionCode.V3,
								Messenger.NextMessageId,
								Messenger.NextRequestId,
								new OctetString(target.User),
								new OctetString(string.IsNullOrWhiteSpace(target.ContextName) ? string.Empty : target.ContextName),
								value,
								privProvider,
								Messenger.MaxMessageSize,
								response0);
							break;
						default:
							_logger.LogError($"SendRequest: {target.InetAddress.ToString()}: {target.Protocol.ToString()}: Unknown SNMP command: {operation.ToString()}");
							return new SnmpData(OperationStatus.Error);
					}

					// Only one resend is made; if this reply is again a report, it goes through
					// the status check below like any other response.
					response0 = SnmpSend(message, target.InetAddress, target.Port, target.Timeout, target.Retry).GetAwaiter().GetResult();

				}
			}
			catch (SocketException e)
			{
				// Timeout, Socket error
				errorMsg = SocketError.OperationAborted == e.SocketErrorCode ||
							SocketError.TimedOut == e.SocketErrorCode ?
							" Timeout" : " " + e.SocketErrorCode.ToString();

				// Together with errorMsg, this flag makes the final mapping return
				// ConnectionProblem.
				exceptionError = 1;

			}
			catch (Exception e)
			{
				// Non-socket failures are kept as formatted text so they can be appended to the
				// log entry instead of being rethrown.
				exception = DeviceController.ExceptionInfo("Error occurred during send SNMP request to device", e);

				// Because of possible authentication error detection:
				// Sometimes the operation is done successfully, and we get "Empty Sequence message"
				// it is necessary to restart the operation.
				if (e is AggregateException && ((AggregateException)e).InnerException is SocketException)
				{
					exceptionError = 1;
				}
			}

			stopWatch.Stop();


			// These append only when a non-socket exception was captured, adding target details to
			// its text.
			_ = exception?.Append(Environment.NewLine).Append("Port: ").Append(target.Port);
			_ = exception?.Append(Environment.NewLine).Append("Timeout: ").Append(target.Timeout);
			_ = exception?.Append(Environment.NewLine).Append("Protocol: ").Append(target.Protocol.ToString());

			StringBuilder sb = new StringBuilder(target.InetAddress.ToString(), 100);
			try
			{
				sb.Append(' ').Append(operation.ToString());

				for (int i = 0; i < value.Count; i++)
				{
					if (value.Count > 1)
						sb.Append(" oid[").Append(i).Append("]");
					sb.Append(" ").Append(value[i].Id);
					// Request variables are printed with their value only when they carry one,
					// which in practice is SET.
					if(!(value[i].Data is Null))
					{
						sb.Append(" (");
						var data = value[i].Data;
						PrintData(data, sb);
						sb.Append(")");
					}
				}


				// A missing response or a non-zero PDU error status both count as failure, and
				// that decides whether the entry is logged as an error or as debug.
				if (response0 == null)
					isError = true;
				else
				{
					errorStatus = response0.Pdu().ErrorStatus.ToInt32();
					if (errorStatus != 0) isError = true;
				}

				if (isError)
				{
					if (!string.IsNullOrWhiteSpace(target.ContextName))
						sb.Append(" - ContextName: ").Append(target.ContextName);

					if (errorStatus != 0)
						sb.Append(" - ErrorStatus: ").Append(errorStatus);

					// Only one cause is named, in this order of priority: socket error, then
					// exception, then a null response.
					if (errorMsg != null)
						sb.Append(" - Socket Error: ").Append(errorMsg);
					else if (exception != null)
						sb.Append(" - Exception");
					else if (response0 == null)
						sb.Append(" - Response is NULL");
				}
				else
				{
					sb.Append(" -");
					// On success every returned variable is listed with its value, masked by
					// PrintData.
					IList<Variable> vars = response0.Pdu().Variables;
					for (int i = 0; i < vars.Count; i++)
					{
						if (vars.Count > 1)
							sb.Append(" oid[").Append(i).Append("]");
						sb.Append(" ").Append(vars[i].Id).Append(" ");
						var data = vars[i].Data;
						PrintData(data, sb);
					}
				}

				// Elapsed time covers both the send and any v3 resend, but not the discovery step.
				sb.Append(" (").Append(stopWatch.ElapsedMilliseconds).Append(" ms)");

				if (exception != null)
					sb.Append(Environment.NewLine).Append(exception.ToString());

				if (isError)
					_logger.LogError(sb.ToString());
				else
					_logger.LogDebug(sb.ToString());
			}
			catch (Exception e)
			{
				// If the logging itself fails, the partial entry and any captured exception are
				// still written, and the request result below is not affected.
				StringBuilder exc = new StringBuilder("SendRequest: Exception occurred during adding record about SNMP request to log: ", 200);
				exc.Append(Environment.NewLine).Append(sb.ToString());
				if (exception != null)
				{
					exc.Append(Environment.NewLine).Append(exception.ToString());
				}
				_logger.LogError(exc.ToString(), e);
			}


			// Success needs both a response and error status 0. A response with a non-zero status
			// still falls through to the error mapping.
			if (response0 != null && errorStatus == 0)
				return new SnmpData(response0);

			if (errorMsg != null)
				return new SnmpData(OperationStatus.ConnectionProblem, exceptionError);

			// Error status 16 from the agent is reported as AuthenticationFailed; any other
			// failure is reported as Error.
			if (errorStatus == 16)
				// authenticationFailure				
				return new SnmpData(OperationStatus.AuthenticationFailed, exceptionError);
			else
				return new SnmpData(OperationStatus.Error, exceptionError);
		}


		/// <summary>
		/// Appends a type tag and the value after passing it through LogProtector.Protect, so the
		/// log never holds raw values. An empty octet string prints "n/a", and a null value prints
		/// "Data: null".
		/// </summary>
		void PrintData(ISnmpData data, StringBuilder sb)
		{
			if (data != null)
			{
				string str = null;

				switch (data.TypeCode)
				{
					case SnmpType.Integer32:
						sb.Append("Int: ");
						str = LogProtector.Protect(data.ToString());
						break;

					case SnmpType.OctetString:
						sb.Append("Oct[] ");
						var raw = ((OctetString)data).GetRaw();
						if (raw.Length != 0)
							str = LogProtector.Protect(raw);
						else
							str = "n/a";
						break;

					default:
						sb.Append(data.TypeCode).Append(": ");
						str = LogProtector.Protect(data.ToString());
						break;
				}

				sb.Append(str);
			}
			else
			{
				sb.Append("Data: null");
			}
		}


		/// <summary>
		/// Each attempt opens a new socket and a new cancellation token that expires after timeout
		/// milliseconds. All of them are disposed when the attempt ends, whether it succeeded or
		/// not.
		/// </summary>
		private async Task<ISnmpMessage> SnmpSend(ISnmpMessage request, IPAddress ipAddress, int destinationPort, int timeout, int retryCount)
		{
			var endpoint = new IPEndPoint(ipAddress, destinationPort);

			do
			{
				try
				{
					using var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout));
					using var socket = endpoint.GetSocket();
					using var restorer = socket.CreateTimeoutScope(cts);

					// The first response received is returned at once and ends the retry loop.
					return await request.GetResponseAsync(endpoint, socket).ConfigureAwait(false);
				}
				catch (Lextm.SharpSnmpLib.Messaging.TimeoutException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
				catch (OperationCanceledException)
				{
				}
				catch (SocketException e)
				{
					// Only aborted or timed-out socket errors are retried; any other socket error
					// is rethrown at once to SendRequest.
					if (e.SocketErrorCode != SocketError.OperationAborted && e.SocketErrorCode != SocketError.TimedOut)
					{
						throw;
					}
				}
			} while (--retryCount > 0);

			// Reached only after every attempt timed out or was cancelled. SendRequest's
			// SocketException handler turns this into a ConnectionProblem result.
			throw new SocketException(10060);
		}

	}
}
