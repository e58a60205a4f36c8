/*
 * Reads and replaces the device's message board (digital note) list through the panel setting SOAP
 * service. Each operation builds a fresh service client from the adapter's Url, Timeout and
 * UserToken. Reading goes through a device-side enumeration that is created, read page by page
 * until ALL_GET_COMPLETE, and then destroyed. Writing works one of two ways. By default it diffs
 * the current list against the request, deletes, updates and adds, then reads the list again to
 * learn new ids and reorders it with single-step priority moves. When IsMultiset is true it
 * deletes everything and adds the request as given.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Convertors;
using VELRITIX.AccessDevice.DeviceController.SOAP;
using VELRITIX.AccessDevice.DeviceController.SOAP.DeviceSettings;
using SoapAuthAuthorizationService = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY;
using PanelSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	public sealed class MessageBoardSettingAdapter : SoapClientService, IMultisetAdjustable
	{
        private static readonly ILogger<MessageBoardSettingAdapter> Log = OBROVIK.Utility.Common.Log.Logger.Create<MessageBoardSettingAdapter>();

		/// <summary>
		/// Copied into each service client when GetMessageBoardSettingService runs, so a change
		/// affects only later calls.
		/// </summary>
		public SoapAuthAuthorizationService UserToken { get; set; }
		/// <summary>
		/// Selects the write strategy in AppendMessageBoards: false diffs and patches the existing
		/// list, true deletes all boards and re-adds the request.
		/// </summary>
		public bool IsMultiset { get; set; }
		public MessageBoardSettingAdapter() : base("http://127.0.0.1:9090/ws/km-wsdl/setting/panel_setting") {}

		/// <summary>
		/// Builds a new client from the base class Url and Timeout and the current UserToken;
		/// callers pass it along so that one operation uses one client.
		/// </summary>
		private IPanelSettingService GetMessageBoardSettingService()
		{
			return new PanelSettingService
			{
				Url = Url,
				Timeout = Timeout,
				UserToken = UserToken,
			};
		}

		/// <summary>
		/// Returns all boards on the device in device order. Any failure is logged. A
		/// DeviceControllerException passes through unchanged, and every other exception, including
		/// one from destroying the enumeration, is replaced by a plain Exception with the message
		/// UNEXPECTED_RESPONSE.
		/// </summary>
		private List<MessageBoard> GetMessageBoards( IPanelSettingService messageBoardService )
		{
			List<MessageBoard> messageBoards = new List<MessageBoard>();

			try
			{
				var enumerationRequest = new create_digital_note_enumerationRequest();
				enumerationRequest.number = 0;

				create_digital_note_enumerationResponse enumerationResponse = messageBoardService.create_digital_note_enumeration( enumerationRequest );
				if ( enumerationResponse.result != PanelSettings.RESULT_CODE_TYPE.SUCCESS )
				{
					Log.LogError( "MessageBoardSettingAdapter.GetMessageBoards(): Get message boards failed. EnumerationResponse.Result == '{0}'", enumerationResponse.result );
					throw new DeviceControllerException( "UNEXPECTED_RESPONSE" );
				}

				get_digital_note_listRequest getNotesRequest;
				get_digital_note_listResponse getNotesResponse;

				// Each call returns the next page of the same enumeration. SUCCESS means more
				// pages remain and ALL_GET_COMPLETE marks the last page, whose entries are still
				// collected before the loop ends.
				do
				{
					getNotesRequest = new get_digital_note_listRequest();
					getNotesRequest.enumeration = enumerationResponse.enumeration;
					getNotesResponse = messageBoardService.get_digital_note_list( getNotesRequest );
					if ( getNotesResponse.result != PanelSettings.RESULT_CODE_TYPE.SUCCESS &&
						getNotesResponse.result != PanelSettings.RESULT_CODE_TYPE.ALL_GET_COMPLETE )
					{
						Log.LogError( "MessageBoardSettingAdapter.GetMessageBoards(): Get message boards failed. getNotesResponse.Result == '{0}'",
											getNotesResponse.result );
						throw new DeviceControllerException( "UNEXPECTED_RESPONSE" );
					}

					var messageBoardsConvertor = new MessageBoardItemConvertor();

					if ( getNotesResponse.information != null )
					{
						foreach ( DIGITAL_NOTE_INFORMATION_ENTRY digitalNoteInfo in getNotesResponse.information )
						{
							// Entries the convertor does not turn into a MessageBoard are dropped
							// without notice.
							var messageBoard = messageBoardsConvertor.Vo2Ui( digitalNoteInfo ) as MessageBoard;
							if ( messageBoard != null )
							{
								messageBoards.Add( messageBoard );
							}
						}
					}
				} while ( getNotesResponse.result != PanelSettings.RESULT_CODE_TYPE.ALL_GET_COMPLETE );

				// Runs only after the last page has been read, releasing the enumeration handle on
				// the device.
				try
				{
					//destroy enumeration
					var destroyEnumeration = new destroy_digital_note_enumerationRequest();
					destroyEnumeration.enumeration = enumerationResponse.enumeration;
					messageBoardService.destroy_digital_note_enumeration( destroyEnumeration );
				}
				catch ( Exception e )
				{
					Log.LogError( "MessageBoardSettingAdapter.GetMessageBoards(): destroy_digital_note_enumeration. Exception caught:", e );
					throw;
				}

				return messageBoards;

			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.GetMessageBoards(): Exception caught:", ex );
				if ( ex is DeviceControllerException )
					throw;
				else
					throw new Exception( "UNEXPECTED_RESPONSE" );
			}
		}

		/// <summary>
		/// Applies the requested list to the device, treating its order as the wanted display
		/// order.
		/// </summary>
		private void AppendMessageBoards( IList<MessageBoard> messageBoards )
		{
			IPanelSettingService messageBoardService = GetMessageBoardSettingService();
			List<MessageBoard> orginalMessageBoards = GetMessageBoards( messageBoardService );
			// A separate list for the diff. It holds the same MessageBoard objects as
			// messageBoards, so ids that EvaluateIds writes later also show up in the caller's
			// list.
			List<MessageBoard> requestedMessageBoards = new List<MessageBoard>( messageBoards );

			if ( IsMultiset == false )
			{
				// LinkSetting.MultiSet = 0
				List<MessageBoard> updatedMessageBoards, oldMessageBoards, newMessageBoards;
				// Example: the device holds ids 1, 2 and 3; the request holds 3 with a changed
				// title, 1 unchanged, and one board with id 0. The result is new = [id 0], updated
				// = [3], old = [2].
				HanldeMessageBoards( orginalMessageBoards, requestedMessageBoards, out newMessageBoards, out updatedMessageBoards, out oldMessageBoards );

				bool needUpdate = false;

				if ( oldMessageBoards.Count > 0 )
				{
					DeleteMessageBoards( messageBoardService, oldMessageBoards.Select( m => m.Id ).ToArray() );
					needUpdate = true;
				}

				if ( updatedMessageBoards.Count > 0 )
				{
					UpdateMessageBoards( messageBoardService, updatedMessageBoards );
					needUpdate = true;
				}

				if ( newMessageBoards != null && newMessageBoards.Count > 0 )
				{
					AddMessageBoards( messageBoardService, newMessageBoards );
					needUpdate = true;
				}

				// Reading again picks up the ids the device gave to added boards and its current
				// order; if nothing changed, the first read is reused.
				if ( needUpdate )
					orginalMessageBoards = GetMessageBoards( messageBoardService );

				// Relies on added boards appearing at the end of the re-read list, in the order
				// they were sent.
				EvaluateIds( orginalMessageBoards, newMessageBoards );
				// Reorders against the caller's full list; new boards can be found by id only
				// because EvaluateIds has just given them their ids.
				ChangePriority( messageBoardService, orginalMessageBoards, messageBoards );
			}
			else
			{
				// LinkSetting.MultiSet = 1

				// Delete message boards.
				if ( orginalMessageBoards.Count > 0 )
				{
					// Every existing board is removed and the request is then added in its given
					// order; this mode does no diff, id lookup or reordering.
					DeleteMessageBoards( messageBoardService, orginalMessageBoards.Select( m => m.Id ).ToArray() );
				}

				// Append message boards.
				if ( requestedMessageBoards.Count > 0 )
				{
					AddMessageBoards( messageBoardService, requestedMessageBoards );
				}
			}
		}

		/// <summary>
		/// Copies ids from the tail of original onto the new boards in order. Example: with 5
		/// entries in original and 2 new boards, count starts at 3 and the boards take the ids at
		/// indexes 3 and 4.
		/// </summary>
		private static void EvaluateIds( List<MessageBoard> original, List<MessageBoard> foundToBeUpdatedItems )
		{
			if ( foundToBeUpdatedItems != null && foundToBeUpdatedItems.Count > 0 )
			{
				var count = original.Count - foundToBeUpdatedItems.Count();

				foreach ( var item in foundToBeUpdatedItems )
				{
					item.Id = original[count++].Id;
				}
			}
		}

		/// <summary>
		/// Converts each board with Ui2Vo, skips any that does not yield a
		/// DIGITAL_NOTE_INFORMATION_ENTRY, and sends the rest in one add_digital_note call; errors
		/// are logged and rethrown.
		/// </summary>
		private void AddMessageBoards( IPanelSettingService messageBoardService, IEnumerable<MessageBoard> messageBoards )
		{
			try
			{
				List<DIGITAL_NOTE_INFORMATION_ENTRY> informations = new List<DIGITAL_NOTE_INFORMATION_ENTRY>();
				MessageBoardItemConvertor messageBoardItemConvertor = new MessageBoardItemConvertor();
				// Get DIGITAL_NOTE_INFORMATION_ENTRY from MessageBoard by calling adaptor Ui2Vo method
				foreach ( MessageBoard messageBoard in messageBoards )
				{
					DIGITAL_NOTE_INFORMATION_ENTRY info = messageBoardItemConvertor.Ui2Vo( messageBoard ) as DIGITAL_NOTE_INFORMATION_ENTRY;
					if ( info != null )
					{
						informations.Add( info );
					}
				}

				// Call panel_setting::add_digital_note soap service
				messageBoardService.add_digital_note( informations.ToArray() );
			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.AppendMessageBoards(): Add message boards failed. Exception caught:", ex );
				throw;
			}
		}

		private void UpdateMessageBoards( IPanelSettingService messageBoardService, IEnumerable<MessageBoard> messageBoards )
		{
			try
			{
				List<DIGITAL_NOTE_INFORMATION_ENTRY> informations = new List<DIGITAL_NOTE_INFORMATION_ENTRY>();
				MessageBoardItemConvertor messageBoardItemConvertor = new MessageBoardItemConvertor();
				// Get DIGITAL_NOTE_INFORMATION_ENTRY from MessageBoard by calling adaptor Ui2Vo method
				foreach ( MessageBoard messageBoard in messageBoards )
				{
					DIGITAL_NOTE_INFORMATION_ENTRY info = messageBoardItemConvertor.Ui2Vo( messageBoard ) as DIGITAL_NOTE_INFORMATION_ENTRY;
					if ( info != null )
					{
						// The update carries no priority; order is changed only through
						// ChangePriority afterwards.
						info.prioritySpecified = false;
						informations.Add( info );
					}
				}
				// Call panel_setting::update_digital_note soap service
				messageBoardService.update_digital_note( informations.ToArray() );
			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.UpdateMessageBoards(): Update message boards failed. Exception caught:", ex );
				throw;
			}
		}

		/// <summary>
		/// Sends all ids in one delete_digital_note call; errors are logged and rethrown.
		/// </summary>
		private void DeleteMessageBoards( IPanelSettingService messageBoardService, int[] ids )
		{
			try
			{
				messageBoardService.delete_digital_note( ids );
			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.DeleteMessageBoards(): Delete message boards failed. Exception caught: ", ex );
				throw;
			}
		}

		/// <summary>
		/// Moves one board a single step in the given direction per call, which is what the
		/// mirrored swaps in ChangePriority assume.
		/// </summary>
		private void ChangePriorityDigitalNote( IPanelSettingService messageBoardService, int id, DIGITAL_NOTE_CHANGE_PRIORITY_TYPE priority )
		{
			try
			{
				change_priority_digital_noteRequest request = new change_priority_digital_noteRequest();
				request.id = id;
				request.mode = priority;
				messageBoardService.change_priority_digital_note( request );
			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.ChangePriorityDigitalNote(): Change priority message board failed. Exception caught:", ex );
				throw;
			}
		}

		private static void Swap( IList<MessageBoard> list, int firstIndex, int secondIndex )
		{
			MessageBoard placeholder = list[firstIndex];
			list[firstIndex] = list[secondIndex];
			list[secondIndex] = placeholder;
		}

		/// <summary>
		/// Walks the wanted order from the start. At each index i where the boards differ, it moves
		/// the board wanted there one step at a time, mirroring each device move with a swap in
		/// original so the indexes stay in step. Example: original [A,B,C] and wanted [C,A,B]. At
		/// i=0, C sits at index 2, so distance is 2. Two TOP moves swap 2↔1 and then 1↔0, giving
		/// [C,A,B], and the later indexes then match.
		/// </summary>
		private void ChangePriority( IPanelSettingService messageBoardService, List<MessageBoard> original, IList<MessageBoard> updateList )
		{
			for ( int i = 0; i < updateList.Count; i++ )
			{
				// Compares with MessageBoard.Equals; a board whose id is not found in original is
				// left where it is.
				if ( !updateList[i].Equals( original[i] ) )
				{
					int messageBoardIndex = original.FindIndex( target => target.Id == updateList[i].Id );
					if ( messageBoardIndex >= 0 )
					{
						int distance = messageBoardIndex - i;
						int numberToChange = Math.Abs( distance );
						// A positive distance means the board sits later than wanted, so it moves
						// up with TOP (index minus one); otherwise NEXT moves it down one place.
						DIGITAL_NOTE_CHANGE_PRIORITY_TYPE type = distance > 0 ? DIGITAL_NOTE_CHANGE_PRIORITY_TYPE.TOP : DIGITAL_NOTE_CHANGE_PRIORITY_TYPE.NEXT;

						int currentIndex = messageBoardIndex;

						for ( int count = 0; count < numberToChange; count++ )
						{
							ChangePriorityDigitalNote( messageBoardService, updateList[i].Id, type );

							int destinationIndex = type == DIGITAL_NOTE_CHANGE_PRIORITY_TYPE.TOP ? currentIndex - 1 : currentIndex + 1;
							Swap( original, currentIndex, destinationIndex );
							currentIndex = destinationIndex;
						}
					}
				}
			}
		}

		/// <summary>
		/// New boards are those with Id 0, which the device has not assigned yet.
		/// </summary>
		private static void HanldeMessageBoards( IEnumerable<MessageBoard> target, out List<MessageBoard> newMessageBoards )
			=> newMessageBoards = target.Where( m => m.Id == 0 ).ToList();

		/// <summary>
		/// Splits the change set three ways. Requested boards with Id 0 are new. Requested boards
		/// that match a current id but differ in Title, DeviceToShow, PlaceToShow, Type,
		/// PriorityShow or Body are updated. Current boards whose id no requested board carries are
		/// old and will be deleted. Matching boards with no field changes go into no list.
		/// </summary>
		private static void HanldeMessageBoards( IEnumerable<MessageBoard> current, List<MessageBoard> requested, out List<MessageBoard> newMessageBoards, out List<MessageBoard> updatedMessageBoards, out List<MessageBoard> oldMessageBoards )
		{
			updatedMessageBoards = new List<MessageBoard>();
			oldMessageBoards = new List<MessageBoard>();
			HanldeMessageBoards( requested, out newMessageBoards );

			foreach ( MessageBoard messageBoard in current )
			{
				int id = messageBoard.Id;
				MessageBoard requestedMessageBoard = requested.Find( m => m.Id == id );
				if ( requestedMessageBoard != null )
				{
					if ( !(messageBoard.Title.Equals( requestedMessageBoard.Title ) &&
						messageBoard.DeviceToShow.Equals( requestedMessageBoard.DeviceToShow ) &&
						messageBoard.PlaceToShow.Equals( requestedMessageBoard.PlaceToShow ) &&
						messageBoard.Type.Equals( requestedMessageBoard.Type ) &&
						messageBoard.PriorityShow.Equals( requestedMessageBoard.PriorityShow ) &&
						messageBoard.Body.Equals( requestedMessageBoard.Body ) ) )
					{
						updatedMessageBoards.Add( requestedMessageBoard );
					}
				}
				else
				{
					oldMessageBoards.Add( messageBoard );
				}
			}
		}

		/// <summary>
		/// Ignores the request and returns the full device list with SUCCESS; failures are logged
		/// and rethrown.
		/// </summary>
		public get_message_board_listResponse get_message_board_list( get_message_board_listRequest request )
		{
			try
			{
				get_message_board_listResponse response = new get_message_board_listResponse();
				IPanelSettingService messageBoardService = GetMessageBoardSettingService();
				List<MessageBoard> messageBoards = GetMessageBoards( messageBoardService );
				if ( messageBoards != null )
				{
					response.Information = messageBoards.ToArray();
				}
				response.result = DeviceSettings.RESULT_CODE_TYPE.SUCCESS;
				return response;
			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.get_message_board_list(): Exception caught:", ex );
				throw;
			}
		}

		/// <summary>
		/// Accepts Information as a MessageBoard array or an ArrayList of MessageBoard; any other
		/// value, including null, changes nothing and still returns SUCCESS.
		/// </summary>
		public set_message_board_listResponse set_message_board_list( set_message_board_listRequest request )
		{
			set_message_board_listResponse response = new set_message_board_listResponse();
			try
			{
				// Set before the work starts; on failure the exception is rethrown, so no response
				// is returned.
				response.result = DeviceSettings.RESULT_CODE_TYPE.SUCCESS;

				IList list = request.Information as MessageBoard[];

				if ( list == null && request.Information is ArrayList )
					list = request.Information as ArrayList;

				if ( list != null )
				{
					// Cast throws if an ArrayList holds anything other than MessageBoard.
					var messageBoards = list.Cast<MessageBoard>().ToList();
					AppendMessageBoards( messageBoards );
				}
			}
			catch ( Exception ex )
			{
				Log.LogError( "MessageBoardSettingAdapter.set_message_board_list(): Exception caught:", ex );
				throw;
			}
			return response;
		}
	}
}
