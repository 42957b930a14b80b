/*
 * A PlayMaker state action that, on entering its state, sends the receipt string to PlayFab's
 * client RestoreIOSPurchases call and then waits for the asynchronous reply. Success calls Finish
 * so the state can move on. Failure stores the error text in error and fires errorEvent instead,
 * and the action is not finished.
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
	public class PVUEActionsClientRestoreIOSPurchases : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
		public FsmString receiptData;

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
			RestoreIOSPurchasesRequest request = new RestoreIOSPurchasesRequest
			{
				ReceiptData = receiptData.Value,
			};
			
			PlayFabClientAPI.RestoreIOSPurchases(request,
			    result => {
					if (log) { Debug.Log("PVUELog - Restoring iOS Purchases was successful (Client)!"); }
			    	Finish();
			    },
			    errorCall => {
					// This message is printed whether or not log is set, because log only gates
					// the success message.
					Debug.Log("PVUELog - There was an error Restoring iOS Purchases (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
			    	Fsm.Event(errorEvent);
			    }
			);
		}
	}
}
