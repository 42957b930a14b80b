using PlayFab.ClientModels;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Statistics of a player from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Statistic Value using the given index.")]
	public class PVUEActionsClientGetStatisticValuePropertiesFromIndex : FsmStateAction
	{
		#region Private Variables
		
		[ActionSection("Request Properties")]
		

		[ArrayEditor(typeof(WeltaLin.ClientModels.StatisticValue))]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Statistic Value.")]
		public FsmArray statistics;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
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
			WeltaLin.ClientModels.StatisticValue retrieveStatisticValueClass = statistics.Values[index.Value] as WeltaLin.ClientModels.StatisticValue;
			// Index is not range checked, so an out of range value throws and no outputs are
			// written.
			StatisticValue retrieveStatisticValue = retrieveStatisticValueClass.statisticValue;
			//	RESULT DATA: (Documentation Notes)
			statisticName.Value = retrieveStatisticValue.StatisticName; // Unique name of the statistic.
			// The version is converted to the int that FsmInt holds; an out of range version throws
			// an OverflowException.
			value.Value = retrieveStatisticValue.Value; // Statistic value for the player.
			version.Value = System.Convert.ToInt32(retrieveStatisticValue.Version); // For updates to an existing statistic value for a player, the version of the statistic when it was loaded.
			//	STORE INFO
			storeStatistics.Value = retrieveStatisticValueClass;
			
			Finish();
		}
	}
}
