/*
 * A PlayMaker state action that, on entering its state, builds a ValidateIOSReceipt request from
 * the receipt, currency code and price variables. It sends the request through PlayFab's client
 * API, and the reply arrives asynchronously in one of two callbacks. Success calls Finish so the
 * state can continue. Failure copies the error text into error and fires errorEvent without
 * finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Restores all in-app purchases based on the given refresh receipt.")]
	public class PVUEActionsClientValidateIOSReceipt : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
		public FsmString receiptData;
		[Tooltip("Currency used for the purchase.")]
		public FsmString currencyCode;
		[Tooltip("Amount of the stated currency paid for the object.")]
		public FsmInt purchasePrice;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// create the request
			ValidateIOSReceiptRequest request = new ValidateIOSReceiptRequest
			{
				ReceiptData = receiptData.Value,
				CurrencyCode = currencyCode.Value,
				PurchasePrice = purchasePrice.Value
			};
			
			PlayFabClientAPI.ValidateIOSReceipt(request,
			    result => {
					if (log) { Debug.Log("PVUELog - Validating iOS Receipt was successful (Client)!"); }
			    	Finish();
			    },
			    errorCall => {
					// This is printed regardless of log; that flag only controls the success
					// message.
					Debug.Log("PVUELog - There was an error Validating iOS Receipt (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
			    	Fsm.Event(errorEvent);
			    }
			);
		}
	}
}
