/*
 * Two PlayMaker actions copy a player statistic version's name, version number and four timestamps
 * from an FsmArray into FSM variables, then finish. Each array element is a PlayerStatisticVersion
 * wrapper, and the statistic data sits in its playerStatisticVersion field. The first action
 * always reads element 0. The second reads the element at index and checks that index against the
 * array's bounds first. On success, the second action also stores the wrapper object itself so a
 * later state can reuse it.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// PVUEActionsClientGetPlayerStatisticVersionProperties - Reads the properties of the first player statistic version in the array.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Statistic Version.")]
	public class PVUEActionsClientGetPlayerStatisticVersionProperties : FsmStateAction
	{
        /// <summary>
        /// Input array read by OnEnter below; it needs at least one element, because element 0 is
        /// taken without a length check.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable), ArrayEditor(typeof(PlayerStatisticVersion))]
        [Tooltip("Array of Player Statistic Versions.")]
        public FsmArray playerStatistics;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;
        [ActionSection("Response Properties")]
        [Tooltip("Name of the statistic when the version became active. (Read Only)")]
        public FsmString statisticName;
        [Tooltip("Version of the statistic. (Read Only)")]
        public FsmInt version;
        [Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledActivationTime;
        [Tooltip("Time when the statistic version became active. (Read Only)")]
        public FsmString activationTime;
        [Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledDeactivationTime;
        [Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
        public FsmString deactivationTime;
        [Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
        public FsmString archiveStatus;
        [Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
        public FsmString archiveDownloadURL;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
		
        /// <summary>
        /// Called when the state becomes active.
        /// </summary>
        public override void OnEnter()
		{
            /// Get the info into the kind of response we will want to make use of.
            var infoResultWrapper = (playerStatistics.Values[0] as PlayerStatisticVersion);
            // Each element must be a PlayerStatisticVersion wrapper; the as cast gives null for
            // any other object, and this dereference would then throw.
            var infoResult = infoResultWrapper.playerStatisticVersion;

            /// Store Result.
            statisticName.Value = infoResult.StatisticName;
            // Convert.ToInt32 narrows the version to the int that FsmInt holds; a value beyond
            // Int32 range makes it throw OverflowException.
            version.Value = System.Convert.ToInt32(infoResult.Version);
            // Times are stored as text through ToString, so any state that reads them back must
            // parse that same format.
            scheduledActivationTime.Value = infoResult.ScheduledActivationTime.ToString();
            activationTime.Value = infoResult.ActivationTime.ToString();
            scheduledDeactivationTime.Value = infoResult.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = infoResult.DeactivationTime.ToString();

            /// Finish the action.
            Finish();
		}
	}

    /// <summary>
    /// PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex - Reads the properties of the player statistic version at the given index.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Version using the given index.")]
    public class PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction
    {
        /// <summary>
        /// Array of wrappers addressed by index; its length sets the upper bound that OnEnter
        /// checks before reading.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable), ArrayEditor(typeof(PlayerStatisticVersion))]
        [Tooltip("Array of Player Statistic Versions.")]
        public FsmArray playerStatistics;
        /// <summary>
        /// Zero-based position; valid values run from 0 to the array length minus one, so a
        /// 3-element array accepts 0, 1 or 2.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;
        [ActionSection("Response Properties")]
        [Tooltip("Name of the statistic when the version became active. (Read Only)")]
        public FsmString statisticName;
        [Tooltip("Version of the statistic. (Read Only)")]
        public FsmInt version;
        [Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledActivationTime;
        [Tooltip("Time when the statistic version became active. (Read Only)")]
        public FsmString activationTime;
        [Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledDeactivationTime;
        [Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
        public FsmString deactivationTime;
        [Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
        public FsmString archiveStatus;
        [Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
        public FsmString archiveDownloadURL;
        /// <summary>
        /// Receives the wrapper object itself rather than its fields, so a later state can pass the
        /// same entry on.
        /// </summary>
        [UIHint(UIHint.Variable), ObjectType(typeof(PlayerStatisticVersion))]
        [Tooltip("Store the current Item Instance Info.")]
        public FsmObject storeStatistics;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Called when the state becomes active.
        /// </summary>
        public override void OnEnter()
        {
            // An index outside the array, for example 3 on a 3-element array, fires the error event.
            if (index.Value < 0 || index.Value >= playerStatistics.Values.Length)
            {
                // This text is what a state handling errorEvent finds in the error variable.
                error.Value = "IndexOutOfRange";
                Fsm.Event(errorEvent);
                // Returning before Finish skips every output write, so the response variables keep
                // whatever values they held before this state.
                return;
            }

            /// Get the info into the kind of response we will want to make use of.
            var infoResultWrapper = (playerStatistics.Values[index.Value] as PlayerStatisticVersion);
            // The bounds check rules out a bad index but not an element of another type; the as
            // cast still gives null for one.
            var infoResult = infoResultWrapper.playerStatisticVersion;

            /// Store Result.
            statisticName.Value = infoResult.StatisticName;
            // Same narrowing as in the first action: FsmInt holds an int, and Convert throws
            // OverflowException for a version outside Int32 range.
            version.Value = System.Convert.ToInt32(infoResult.Version);
            scheduledActivationTime.Value = infoResult.ScheduledActivationTime.ToString();
            activationTime.Value = infoResult.ActivationTime.ToString();
            scheduledDeactivationTime.Value = infoResult.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = infoResult.DeactivationTime.ToString();
            // Written after all fields are copied, so it is set only when reading the wrapper did
            // not throw.
            storeStatistics.Value = infoResultWrapper;

            /// Finish the action.
            Finish();
        }
    }
}
