using System;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Trade Information from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Trade Info properties using given index.")]
	public class PVUEActionsClientGetTradeInfoPropertiesFromIndex : FsmStateAction
	{
		#region Private Variables
		
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.TradeInfo))]
		[Tooltip("Array of User Data Records.")]
		public FsmArray tradeInfos;

		[Tooltip("The index of the item requested from the Trade Info.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		
		
		[Tooltip("Describes the current state of this trade. (Read Only)")]
		public FsmString status;
		[Tooltip("The identifier for this trade. (Read Only)")]
		public FsmString tradeID;
		[Tooltip("The PlayFabId for the offering player. (Read Only)")]
		public FsmString offeringPlayerID;
		[ArrayEditor(VariableType.String)]
		[Tooltip("The itemInstance Ids that are being offered. (Read Only)")]
		public FsmArray offeredInventoryInstanceIds;
		[ArrayEditor(VariableType.String)]
		[Tooltip("The catalogItem Ids of the item instances being offered. (Read Only)")]
		public FsmArray offeredCatalogItemIds;
		[ArrayEditor(VariableType.String)]
		[Tooltip("The catalogItem Ids requested in exchange. (Read Only)")]
		public FsmArray requestedCatalogItemIds;
		[ArrayEditor(VariableType.String)]
		[Tooltip("An optional list of players allowed to complete this trade. If null, anybody can complete the trade. (Read Only)")]
		public FsmArray allowedPlayerIds;
		[Tooltip("The PlayFab ID of the player who accepted the trade. If null, no one has accepted the trade. (Read Only)")]
		public FsmString acceptedPlayerID;
		[ArrayEditor(VariableType.String)]
		[Tooltip("Item instances from the accepting player that are used to fulfill the trade. If null, no one has accepted the trade. (Read Only)")]
		public FsmArray acceptedInventoryInstanceIds;
		[Tooltip("The UTC time when this trade was created. (Read Only)")]
		public FsmString openedAt;
		[Tooltip("If set, The UTC time when this trade was fulfilled. (Read Only)")]
		public FsmString filledAt;
		[Tooltip("If set, The UTC time when this trade was canceled. (Read Only)")]
		public FsmString cancelledAt;
		[Tooltip("If set, The UTC time when this trade was made invalid. (Read Only)")]
		public FsmString invalidatedAt;

		[ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Trade Info. Only the current index is stored in this array.")]
		public FsmObject storeTradeInfo;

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
			WeltaLin.ClientModels.TradeInfo retrieveTradeInfoClass = tradeInfos.Values[index.Value] as WeltaLin.ClientModels.TradeInfo;
			// Index is used unchecked: an out of range value throws, and a non trade element makes
			// the cast null and this line throws.
			TradeInfo retrieveTradeInfo = retrieveTradeInfoClass.tradeInfo;
			//	RESULT DATA: (Documentation Notes)
			status.Value = retrieveTradeInfo.Status.ToString(); // Describes the current state of this trade.
			tradeID.Value = retrieveTradeInfo.TradeId; // The identifier for this trade.
			offeringPlayerID.Value = retrieveTradeInfo.OfferingPlayerId; // The PlayFabId for the offering player.
			// The offered and requested lists have no null check; a null one throws part way,
			// leaving the earlier outputs already written.
			offeredInventoryInstanceIds.Values = retrieveTradeInfo.OfferedInventoryInstanceIds.ToArray(); // The itemInstance Ids that are being offered.
			offeredCatalogItemIds.Values = retrieveTradeInfo.OfferedCatalogItemIds.ToArray(); // The catalogItem Ids of the item instances being offered.
			requestedCatalogItemIds.Values = retrieveTradeInfo.RequestedCatalogItemIds.ToArray(); // The catalogItem Ids requested in exchange.
			// A null allowed list becomes empty, so an empty array here means any player can
			// complete the trade.
			allowedPlayerIds.Values = retrieveTradeInfo.AllowedPlayerIds != null ? retrieveTradeInfo.AllowedPlayerIds.ToArray() : new object[0]; // An optional list of players allowed to complete this trade. If null, anybody can complete the trade.
			acceptedPlayerID.Value = retrieveTradeInfo.AcceptedPlayerId; // The PlayFab ID of the player who accepted the trade. If null, no one has accepted the trade.
			// A null accepted list becomes empty, meaning no one has accepted yet.
			acceptedInventoryInstanceIds.Values = retrieveTradeInfo.AcceptedInventoryInstanceIds != null ? retrieveTradeInfo.AcceptedInventoryInstanceIds.ToArray() : new object[0]; // Item instances from the accepting player that are used to fulfill the trade. If null, no one has accepted the trade.
			openedAt.Value = retrieveTradeInfo.OpenedAt.ToString(); // The UTC time when this trade was created.
			// Unset optional times become empty strings; set ones use the current culture's date
			// format.
			filledAt.Value = retrieveTradeInfo.FilledAt.ToString(); // If set, The UTC time when this trade was fulfilled.
			cancelledAt.Value = retrieveTradeInfo.CancelledAt.ToString(); // If set, The UTC time when this trade was canceled.
			invalidatedAt.Value = retrieveTradeInfo.InvalidatedAt.ToString(); // If set, The UTC time when this trade was made invalid.
			//	STORE INFO
			storeTradeInfo.Value = retrieveTradeInfoClass;

			// Outputs are set in order before finishing, so a throw part way leaves a mix of new
			// and old values.
			Finish();
		}
	}
}
