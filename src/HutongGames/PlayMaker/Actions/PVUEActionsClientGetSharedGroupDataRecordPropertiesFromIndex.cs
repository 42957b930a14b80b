using System;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Shared Group data from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Shared Group Data Record properties using given index.")]
	public class PVUEActionsClientGetSharedGroupDataRecordPropertiesFromIndex : FsmStateAction
	{
		#region Private Variables
		
		[ActionSection("Request Properties")]

		
		[ArrayEditor(typeof(WeltaLin.ClientModels.SharedGroupDataRecord))]
		[UIHint(UIHint.Variable)]
		[Tooltip("The shared group data records.")]
		public FsmArray sharedGroups;

		[Tooltip("The index of the item requested from the Shared Group.")]
		public FsmInt index;
		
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
		
		[ObjectType(typeof(WeltaLin.ClientModels.SharedGroupDataRecord))]
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Store Item Info.")]
		public FsmObject storeTheSharedGroup;

		[ActionSection("Miscellaneous Properties")]

		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		#endregion
		
		public override void OnEnter()
		{
			/////////////////////////////////////////////
			//	GET CLASS
			WeltaLin.ClientModels.SharedGroupDataRecord retrieveSharedGroupDataClass = sharedGroups.Values[index.Value] as WeltaLin.ClientModels.SharedGroupDataRecord;
			// The index is used as given: a negative value or one at or past the array length
			// throws, and an element of another type makes the cast null and the next read throws.
			SharedGroupDataRecord retrieveSharedGroupDataRecord = retrieveSharedGroupDataClass.sharedGroupDataRecord;
			//	RESULT DATA: (Documentation Notes)
			value.Value = retrieveSharedGroupDataRecord.Value; // Data stored for the specified group data key.
			lastUpdatedBy.Value = retrieveSharedGroupDataRecord.LastUpdatedBy; // Unique PlayFab identifier of the user to last update this value.
			lastUpdated.Value = retrieveSharedGroupDataRecord.LastUpdated.ToString(); // Timestamp for when this data was last updated.
			permission.Value = retrieveSharedGroupDataRecord.Permission; // Indicates whether this data can be read by all users (public) or only members of the group (private).
			//	STORE INFO
			storeTheSharedGroup.Value = retrieveSharedGroupDataClass;
			
			// Outputs are written in order before this point, so an exception part way leaves
			// earlier outputs updated and later ones unchanged.
			Finish();
		}
	}
}
