using System;
using System.Collections.Generic;

using PlayFab.ClientModels;

using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Store Items from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Store Item properties using given index.")]
	public class PVUEActionsClientGetStoreItemPropertiesFromIndex : FsmStateAction
	{
		#region Private Variables

		[ActionSection("Request Properties")]
		

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.StoreItem))]
		[Tooltip("Which store is being requested?")]
		public FsmArray store;

		[Tooltip("The index of the item requested from the Store.")]
		public FsmInt index;

		[HideInInspector]
		private FsmOwnerDefault gameObject;
		
		
		[ActionSection("Response Properties")]
		
		
		[Tooltip("Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog. (Read Only)")]
		public FsmString itemID;
		[ArrayEditor(VariableType.String)]
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key in Key-Value pair. (Read Only)")]
		public FsmArray VirtualCurrencyPrices_Keys;
		[ArrayEditor(VariableType.Int)]
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value in Key-Value pair. (Read Only)")]
		public FsmArray VirtualCurrencyPrices_Values;
		[ArrayEditor(VariableType.String)]
		[Tooltip("Override prices for this item for specific currencies. Key in Key-Value pair. (Read Only)")]
		public FsmArray RealCurrencyPrices_Keys;
		[ArrayEditor(VariableType.Int)]
		[Tooltip("Override prices for this item for specific currencies. Value in Key-Value pair. (Read Only)")]
		public FsmArray RealCurrencyPrices_Values;

		[ObjectType(typeof(WeltaLin.ClientModels.StoreItem))]
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Store Item Info.")]
		public FsmObject storeTheStoreItem;
		
		
		[ActionSection("Miscellaneous Properties")]
		

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		#endregion
		
		public override void OnEnter()
		{
			/////////////////////////////////////////////
			//	GET CLASS
			WeltaLin.ClientModels.StoreItem retrieveStoreItemClass = store.Values[index.Value] as WeltaLin.ClientModels.StoreItem;
			// A negative or too large index throws; a non store item element makes the cast null
			// and this line throws.
			StoreItem retrieveStoreItem = retrieveStoreItemClass.storeItem;
			//	RESULT DATA: (Documentation Notes)
			itemID.Value = retrieveStoreItem.ItemId; // Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog.
			// Key and value arrays are filled from the same dictionary, so matching positions pair
			// up, e.g. {"GO": 5, "RM": 99} gives ["GO","RM"] and [5, 99].
			List<string> vcPricesKeys = new List<string>(retrieveStoreItem.VirtualCurrencyPrices.Keys); // Price of this item in virtual currencies and "RM" (the base Real Money purchase price, in USD pennies).
			// No null check on VirtualCurrencyPrices; an item without virtual prices throws here.
			List<uint> vcPricesValues = new List<uint>(retrieveStoreItem.VirtualCurrencyPrices.Values);
			VirtualCurrencyPrices_Keys.Values = vcPricesKeys.ToArray();
			VirtualCurrencyPrices_Values.Values = new object[vcPricesValues.Count];
			for (int i = 0; i < vcPricesValues.Count; i++)
			{
				// Each uint price is converted to int for the Int array; a value over int.MaxValue
				// throws an OverflowException.
				VirtualCurrencyPrices_Values.Values[i] = Convert.ToInt32(vcPricesValues[i]);
			}
			// When there are no real currency prices, both real price arrays are emptied.
			if (retrieveStoreItem.RealCurrencyPrices != null)
			{
				List<string> rcPricesKeys = new List<string>(retrieveStoreItem.RealCurrencyPrices.Keys); // Override prices for this item for specific currencies.
				List<uint> rcPricesValues = new List<uint>(retrieveStoreItem.RealCurrencyPrices.Values);
				RealCurrencyPrices_Keys.Values = rcPricesKeys.ToArray();
				RealCurrencyPrices_Values.Values = new object[rcPricesValues.Count];
				for (int i = 0; i < rcPricesValues.Count; i++)
				{
					RealCurrencyPrices_Values.Values[i] = Convert.ToInt32(rcPricesValues[i]);
				}
			}
			else
			{
				RealCurrencyPrices_Keys.Values = new object[0];
				RealCurrencyPrices_Values.Values = new object[0];
			}
			//	STORE INFO
			storeTheStoreItem.Value = retrieveStoreItemClass;
			
			// Everything above runs in one frame before the state can move on.
			Finish();
		}
	}
}
