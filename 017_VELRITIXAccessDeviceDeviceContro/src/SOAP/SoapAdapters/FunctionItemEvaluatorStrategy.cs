/*
 * Builds home-menu items from device applications, workflows and panel programs, and copies Id and
 * Type onto menu items from a second list by matching names. Items that share a name are paired by
 * position within their name group, so duplicate names are resolved by order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters
{
    public sealed class FunctionItemEvaluatorStrategy
    {
		/// <summary>
		/// Fills Id and Type of sourceItems in place. Example: two source items named X and three
		/// destination items named X give the sources the values of the first two destinations;
		/// with only one destination named X, neither source changes.
		/// </summary>
		public void EvaluateItemIdByName( IEnumerable<HomeMenuMainFunctionalityAreaItem> sourceItems, List<HomeMenuMainFunctionalityAreaItem> destinationItems )
		{
			var sourceItemGroup = sourceItems.GroupBy( c => c.Name ).ToList();
			foreach( var item in sourceItemGroup )
			{
				// Names are compared ordinally, so case and every character must match exactly.
				List<HomeMenuMainFunctionalityAreaItem> foundItems = destinationItems.FindAll( c => string.CompareOrdinal( c.Name, item.Key ) == 0 );
				if( item.Count() <= foundItems.Count )
				{
					EvaluateById( item, foundItems );
				}
			}
		}

		private static void EvaluateById( IGrouping<string, HomeMenuMainFunctionalityAreaItem> sourceItems, List<HomeMenuMainFunctionalityAreaItem> foundItems )
		{
			// Pairs the i-th source in the group with the i-th match; the caller has already
			// checked that there are enough matches.
			for( int i = 0, count = sourceItems.Count(); i < count; i++ )
			{
				HomeMenuMainFunctionalityAreaItem source = sourceItems.ElementAt( i );

				source.Id = foundItems[i].Id;
				source.Type = foundItems[i].Type;
			}
		}

		public static bool IsProgramOrWizard( HomeMenuMainFunctionalityAreaItem item )
			=> item.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM
			|| item.Type == HomeMenuMainFunctionalityAreaItemType.WIZARD;

		public static bool IsApplication( HomeMenuMainFunctionalityAreaItem item )
			=> item.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION;
		
		public static  HomeMenuMainFunctionalityAreaItem Convert( HYPAS_APPLICATION_ENTRY application )
			=> new HomeMenuMainFunctionalityAreaItem
			{
				Id = application.application_number,
				Name = application.application_name,
				Type = HomeMenuMainFunctionalityAreaItemType.APPLICATION,
			};

		/// <summary>
		/// The id is formatted with invariant culture; the WORKFLOWS_LIST_FOR_COPY display type
		/// gives PROGRAM and any other display type gives WIZARD.
		/// </summary>
		public static HomeMenuMainFunctionalityAreaItem Convert( Core.Services.Soap.DeviceSettingManagement.PanelSettings.WORKFLOW_COMMON_ENTRY workflow )
		{
			var item = new HomeMenuMainFunctionalityAreaItem
			{
				Id = workflow.id.ToString( CultureInfo.InvariantCulture ),
				Name = workflow.workflow_name,
			};

			if ( workflow.display_type == Core.Services.Soap.DeviceSettingManagement.PanelSettings.WORKFLOW_LIST_DISPLAY_TYPE.WORKFLOWS_LIST_FOR_COPY )
				item.Type = HomeMenuMainFunctionalityAreaItemType.PROGRAM;
			else
				item.Type = HomeMenuMainFunctionalityAreaItemType.WIZARD;

			return item;
		}

		public static HomeMenuMainFunctionalityAreaItem Convert( Core.Services.Soap.DeviceSettingManagement.PanelSettings.PANEL_PROGRAM_IDENTIFICATION_ENTRY program )
			=> new HomeMenuMainFunctionalityAreaItem
			{
				Id = program.program_id.ToString( CultureInfo.InvariantCulture ),
				Name = program.name,
				Type = HomeMenuMainFunctionalityAreaItemType.PROGRAM,
			};
	}
}
