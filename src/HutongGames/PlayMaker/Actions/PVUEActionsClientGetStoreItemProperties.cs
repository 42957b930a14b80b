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
	[Tooltip("Retrieves the Store Item properties.")]
	public class PVUEActionsClientGetStoreItemProperties : FsmStateAction
	{
		#region Private Variables
		
		[ActionSection("Request Properties")]
		
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.StoreItem))]
		[Tooltip("Which store is being requested?")]
		public FsmObject store;

		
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
		

		[ActionSection("Miscellaneous Properties")]
		

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		#endregion
		
		public override void OnEnter()
		{
			/////////////////////////////////////////////
			//	GET CLASS
			WeltaLin.ClientModels.StoreItem retrieveStoreInformationClass = store.Value as WeltaLin.ClientModels.StoreItem;
			// A null or mistyped store object makes the cast null and this line throws before any
			// output is written.
			StoreItem retrieveStoreItem = retrieveStoreInformationClass.storeItem;
			//	RESULT DATA: (Documentation Notes)
			itemID.Value = retrieveStoreItem.ItemId; // Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog.
			// Keys and values are copied from the same dictionary without changes in between, so
			// position i in both arrays belongs to the same currency; for example prices {"GO": 5,
			// "RM": 99} give keys ["GO","RM"] and values [5, 99] in matching order.
			List<string> vcPricesKeys = new List<string>(retrieveStoreItem.VirtualCurrencyPrices.Keys); // Price of this item in virtual currencies and "RM" (the base Real Money purchase price, in USD pennies).
			// VirtualCurrencyPrices is read with no null check, so an item without virtual prices
			// throws here.
			List<uint> vcPricesValues = new List<uint>(retrieveStoreItem.VirtualCurrencyPrices.Values);
			VirtualCurrencyPrices_Keys.Values = vcPricesKeys.ToArray();
			VirtualCurrencyPrices_Values.Values = new object[vcPricesValues.Count];
			for (int i = 0; i < vcPricesValues.Count; i++)
			{
				// Prices are uint but FsmArray of Int holds int, so each is boxed as int; a price
				// above 2147483647 throws an OverflowException.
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
			
			// The action ends in the same frame it starts.
			Finish();
		}
	}
}
