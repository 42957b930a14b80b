using System;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Statistics of a player from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Statistic Value properties.")]
	public class PVUEActionsClientGetStatisticValueProperties : FsmStateAction
	{
		#region Private Variables

		[ActionSection("Request Properties")]
		

		[ObjectType(typeof(WeltaLin.ClientModels.StatisticValue))]
		[UIHint(UIHint.Variable)]
		[Tooltip("Stored properties of Statistic Value.")]
		public FsmObject statistics;

		
		[ActionSection("Response Properties")]
		
		
		[Tooltip("Unique name of the statistic. (Read Only)")]
		public FsmString statisticName;
		[Tooltip("Statistic value for the player. (Read Only)")]
		public FsmInt value;
		[Tooltip("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. (Read Only)")]
		public FsmInt version;

		[ObjectType(typeof(WeltaLin.ClientModels.StatisticValue))]
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Statistic Value Info.")]
		public FsmObject storeStatistics;
		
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
			WeltaLin.ClientModels.StatisticValue retrieveStatisticValueClass = statistics.Value as WeltaLin.ClientModels.StatisticValue;
			// A null or wrongly typed object in statistics makes the cast give null, and this line
			// then throws before any output is set.
			StatisticValue retrieveStatisticValue = retrieveStatisticValueClass.statisticValue;
			//	RESULT DATA: (Documentation Notes)
			statisticName.Value = retrieveStatisticValue.StatisticName; // Unique name of the statistic.
			// Convert.ToInt32 throws an OverflowException if the version does not fit in an int,
			// rather than wrapping.
			value.Value = retrieveStatisticValue.Value; // Statistic value for the player.
			version.Value = Convert.ToInt32(retrieveStatisticValue.Version); // For updates to an existing statistic value for a player, the version of the statistic when it was loaded.
			//	STORE INFO
			storeStatistics.Value = retrieveStatisticValueClass;
			
			// The action completes immediately; error and errorEvent are never written or fired
			// here.
			Finish();
		}
	}
}
