using System;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Shared Group data from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Shared Group Data Record properties.")]
	public class PVUEActionsClientGetSharedGroupDataRecordProperties : FsmStateAction
	{
		#region Private Variables

		[ActionSection("Request Properties")]
		

		[ArrayEditor(typeof(WeltaLin.ClientModels.SharedGroupDataRecord))]
		[UIHint(UIHint.Variable)]
		[Tooltip("The shared group data.")]
		[RequiredField]
		public FsmArray sharedGroup;

		[ActionSection("Response Properties")]
		

		[Tooltip("Data stored for the specified group data key. (Read Only)")]
		public FsmString value;
		[Tooltip("Unique PlayFab identifier of the user to last update this value. (Read Only)")]
		public FsmString lastUpdatedBy;
		[Tooltip("Timestamp for when this data was last updated. (Read Only)")]
		public FsmString lastUpdated;
		[ObjectType(typeof(UserDataPermission))]
		[Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")]
		public FsmEnum permission;
		 
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
		
		public override void OnEnter()
		{
			/////////////////////////////////////////////
			//	GET CLASS
			WeltaLin.ClientModels.SharedGroupDataRecord retrieveSharedGroupDataClass = sharedGroup.Values[0] as WeltaLin.ClientModels.SharedGroupDataRecord;
			// Only the first element of the array is read; any further records in it are ignored,
			// and an empty array throws before any output is written.
			SharedGroupDataRecord retrieveSharedGroupDataRecord = retrieveSharedGroupDataClass.sharedGroupDataRecord;
			//	RESULT DATA: (Documentation Notes)
			value.Value = retrieveSharedGroupDataRecord.Value; // Data stored for the specified group data key. 
			lastUpdatedBy.Value = retrieveSharedGroupDataRecord.LastUpdatedBy; // Unique PlayFab identifier of the user to last update this data. 
			// LastUpdated is formatted with the current culture's default date format, so the
			// stored string is for display rather than for parsing back reliably.
			lastUpdated.Value = retrieveSharedGroupDataRecord.LastUpdated.ToString(); // Timestamp for when this data was last updated. 
			permission.Value = retrieveSharedGroupDataRecord.Permission; // Indicates whether this data can be read by all users (public) or only members of the group (private). 
			
			// Finish is called on the same frame, so the state never waits here and no event is
			// sent; errorEvent and error are never set by this action.
			Finish();
		}
	}
}
