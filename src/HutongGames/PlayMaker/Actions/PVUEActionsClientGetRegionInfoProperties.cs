using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using WeltaLin.ClientModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// PVUEActionsClientGetRegionInfoProperties - Reads the properties of a stored region info.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Region Info for regions.")]
    public class PVUEActionsClientGetRegionInfoProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ObjectType(typeof(RegionInfo))]
        [Tooltip("The region found.")]
        public FsmObject regionFound;
        [ActionSection("Response Properties")]
        [ObjectType(typeof(Region))]
        [Tooltip("Region to check for game instances. (Read Only)")]
        public FsmEnum region;
        [Tooltip("Unique lobby identifier for this game server. (Read Only)")]
        public FsmString name;
        [Tooltip("Version of build to match against. (Read Only)")]
        public FsmBool available;
        [Tooltip("Game mode to look for (optional). (Read Only)")]
        public FsmString pingURL;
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
            var infoResultWrapper = (regionFound.Value as RegionInfo);
            // The wrapper is cast with "as"; a stored object of another type gives null and this
            // line throws.
            var infoResult = infoResultWrapper.regionInfo;

            /// Pass the Region back to the Action Plugin.
            region.Value = infoResult.Region;
            // Strings and the bool are copied as they are; a null name or URL stays null in the
            // variable.
            name.Value = infoResult.Name;
            available.Value = infoResult.Available;
            pingURL.Value = infoResult.PingUrl;

            /// Finish the action.
            Finish();
        }
    }

    /// <summary>
    /// PVUEActionsClientGetRegionInfoPropertiesFromIndex - Reads the properties of the region info at the given index.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Region Info properties using given index.")]
    public class PVUEActionsClientGetRegionInfoPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(RegionInfo))]
        [Tooltip("Array of regions found.")]
        public FsmArray regions;
        [Tooltip("The index of the item requested from the Cart Items.")]
        public FsmInt index;
        [ActionSection("Response Properties")]
        [ObjectType(typeof(Region))]
        [Tooltip("Region to check for game instances. (Read Only)")]
        public FsmEnum region;
        [Tooltip("Unique lobby identifier for this game server. (Read Only)")]
        public FsmString name;
        [Tooltip("Version of build to match against.")]
        public FsmBool available;
        [Tooltip("Game mode to look for (optional).")]
        public FsmString pingURL;
        [UIHint(UIHint.Variable), ObjectType(typeof(RegionInfo))]
        [Tooltip("Store the current Region Info.")]
        public FsmObject storeRegionInfo;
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
            var infoResultWrapper = (regions.Values[index.Value] as RegionInfo);
            // An index outside the array throws here; for example, index 2 on a 2-entry array is
            // past the end.
            var infoResult = infoResultWrapper.regionInfo;

            /// Pass the Region back to the Action Plugin.
            region.Value = infoResult.Region;
            name.Value = infoResult.Name;
            available.Value = infoResult.Available;
            pingURL.Value = infoResult.PingUrl;
            // The same wrapper instance read from the array is stored, so both variables refer to
            // one object.
            storeRegionInfo.Value = infoResultWrapper;

            /// Finish the action.
            Finish();
        }
    }
}
