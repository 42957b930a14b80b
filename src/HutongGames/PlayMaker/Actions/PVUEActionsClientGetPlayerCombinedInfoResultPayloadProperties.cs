using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using PlayFab;
using WeltaLin.ClientModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties - Get player's combined info from a stored payload.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves all of the user's different kinds of info.")]
	public class PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The stored Info Result Payload.")]
        [ObjectType(typeof(GetPlayerCombinedInfoResultPayload))]
        public FsmObject infoResultPayload;
        [ActionSection("Response Properties - User Account Info")]
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString accountInfoPlayFabID;
        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString accountInfoCreated;
        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString accountInfoUserName;
        [Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
        public FsmString titleInfoDisplayName;
        [Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
        public FsmString titleInfoOrigination;
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
        public FsmString titleInfoCreated;
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
        public FsmString titleInfoFirstLogin;
        [Tooltip("Timestamp for the last user login for this title. (Read Only)")]
        public FsmString titleInfoLastLogin;
        [Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
        public FsmBool titleInfoIsBanned;
        [Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
        public FsmString privateInfoEmail;
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
        public FsmString facebookInfoID;
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
        public FsmString facebookInfoName;
        [Tooltip("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
        public FsmString steamInfoID;
        [Tooltip("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
        public FsmString steamInfoCountry;
        [Tooltip("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
        public FsmString steamInfoCurrency;
        [Tooltip("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
        public FsmString steamInfoActivation;
        [Tooltip("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
        public FsmString gameCenterInfoID;
        [Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
        public FsmString iOSInfoDeviceID;
        [Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
        public FsmString androidInfoDeviceID;
        [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
        public FsmString kongregateInfoID;
        [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
        public FsmString kongregateInfoName;
        [Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
        public FsmString PSNInfoAccountID;
        [Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
        public FsmString PSNInfoOnlineID;
        [Tooltip("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
        public FsmString googleInfoID;
        [Tooltip("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
        public FsmString googleInfoEmail;
        [Tooltip("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
        public FsmString googleInfoLocale;
        [Tooltip("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
        public FsmString googleInfoGender;
        [Tooltip("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
        public FsmString XBOXInfoID;
        [Tooltip("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
        public FsmString customIDInfoID;
        [UIHint(UIHint.Variable), ArrayEditor(typeof(ItemInstance))]
        [Tooltip("Array of inventory items in the user's current inventory.")]
        public FsmArray inventory;
        [ActionSection("Response Properties - Virtual Currency And Data")]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;
        [UIHint(UIHint.Variable), Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)"), ArrayEditor(typeof(VirtualCurrencyRechargeTime))]
        public FsmArray VirtualCurrencyRecharge_Values;
        [Tooltip("User specific custom data. Key of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray UserData_Keys;
        [UIHint(UIHint.Variable), Tooltip("User specific custom data. Value of Key-Value Pair. (Read Only)"), ArrayEditor(typeof(UserDataRecord))]
        public FsmArray UserData_Values;
        [Tooltip("The version of the UserData that was returned. (Read Only)")]
        public FsmInt userDataVersion;
        [Tooltip("User specific read-only data. Key of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray UserReadOnlyData_Keys;
        [UIHint(UIHint.Variable), Tooltip("User specific read-only data. Value of Key-Value Pair. (Read Only)"), ArrayEditor(typeof(UserDataRecord))]
        public FsmArray UserReadOnlyData_Values;
        [Tooltip("The version of the Read-Only UserData that was returned. (Read Only)")]
        public FsmInt userReadOnlyDataVersion;
        [ActionSection("Response Properties - Character Results And Player Stats")]
        [UIHint(UIHint.Variable), ArrayEditor(typeof(CharacterResult))]
        [Tooltip("List of characters for the user.")]
        public FsmArray characterList;
        [UIHint(UIHint.Variable), ArrayEditor(typeof(CharacterInventory))]
        [Tooltip("Inventories for each character for the user.")]
        public FsmArray characterInventories;
        [Tooltip("Title data for this title. Key of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray TitleData_Keys;
        [Tooltip("Title data for this title. Value of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray TitleData_Values;
        [UIHint(UIHint.Variable), ArrayEditor(typeof(StatisticValue))]
        [Tooltip("List of statistics for this player.")]
        public FsmArray playerStatistics;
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
            var infoResultWrapper = (infoResultPayload.Value as GetPlayerCombinedInfoResultPayload);
            // The wrapper is cast with "as", so a stored object of another type gives null and
            // this line throws before any output is written.
            var infoResult = infoResultWrapper.getPlayerCombinedInfoResultPayload;

            /// Store Result.
            StoreAccountInfo(infoResult);

            /// Determine whether or not there is a user inventory count.
            if (infoResult.UserInventory != null)
            {
                /// Define the store.
                ItemInstance[] theStore = new ItemInstance[infoResult.UserInventory.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < infoResult.UserInventory.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<ItemInstance>();
                    // Each entry wraps one SDK item in a fresh ScriptableObject so the FsmArray
                    // can hold it as a Unity object; the array length always matches the inventory
                    // count, and an empty inventory yields an empty array.
                    theStore[i].itemInstance = infoResult.UserInventory[i];
                }

                /// Save the array variable.
                inventory.Values = theStore;
            }

            /// Determine whether or not there is a user virtual currency count.
            if (infoResult.UserVirtualCurrency != null)
            {
                /// Concat the Keys.
                List<string> keys = new List<string>(infoResult.UserVirtualCurrency.Keys);
                /// Concat the Values.
                List<int> values = new List<int>(infoResult.UserVirtualCurrency.Values);
                /// A payload without recharge times gives empty recharge arrays.
                var rechargeTimes = infoResult.UserVirtualCurrencyRechargeTimes ?? new Dictionary<string, PlayFab.ClientModels.VirtualCurrencyRechargeTime>();
                /// Concat the Keys.
                List<string> rechargeKeys = new List<string>(rechargeTimes.Keys);
                /// Concat the Values.
                List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> rechargeValues = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime>(rechargeTimes.Values);

                /// Pass the Variables.
                VirtualCurrency_Keys.Values = keys.ToArray();
                /// Create a new array for the Int Values.
                VirtualCurrency_Values.Values = new object[values.Count];
                /// -/ Process the Int Values.
                for (int i = 0; i < values.Count; i++)
                {
                    VirtualCurrency_Values.Values[i] = values[i];
                }

                /// Pass the Variables.
                VirtualCurrencyRecharge_Keys.Values = rechargeKeys.ToArray();
                /// Define the store.
                VirtualCurrencyRechargeTime[] theStore = new VirtualCurrencyRechargeTime[rechargeTimes.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < rechargeTimes.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
                    // Keys and values are read from the recharge dictionary in separate passes;
                    // rechargeKeys[i] and rechargeValues[i] belong together only because both lists
                    // come from the same unchanged dictionary.
                    theStore[i].virtualCurrencyRechargeTime = rechargeValues[i];
                }

                /// Save the array variable.
                VirtualCurrencyRecharge_Values.Values = theStore;
            }

            /// Determine whether or not there is user data.
            if (infoResult.UserData != null)
            {
                /// Concat the Keys.
                List<string> keys = new List<string>(infoResult.UserData.Keys);
                /// Concat the Values.
                List<PlayFab.ClientModels.UserDataRecord> values = new List<PlayFab.ClientModels.UserDataRecord>(infoResult.UserData.Values);

                /// Pass the Variables.
                UserData_Keys.Values = keys.ToArray();

                /// Define the store.
                UserDataRecord[] theStore = new UserDataRecord[values.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < values.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    // Index i here lines up with UserData_Keys[i], since both lists were built
                    // from the same dictionary in the same enumeration order.
                    theStore[i].userDataRecord = values[i];
                }

                /// Save the array variable.
                UserData_Values.Values = theStore;

                // This line sits inside the UserData null check, so the version variable is left
                // untouched whenever no user data was returned.
                userDataVersion.Value = System.Convert.ToInt32(infoResult.UserDataVersion);
            }

            /// Determine whether or not there is user read-only data.
            if (infoResult.UserReadOnlyData != null)
            {
                /// Concat the Keys.
                List<string> keys = new List<string>(infoResult.UserReadOnlyData.Keys);
                /// Concat the Values.
                List<PlayFab.ClientModels.UserDataRecord> values = new List<PlayFab.ClientModels.UserDataRecord>(infoResult.UserReadOnlyData.Values);

                /// Pass the Variables.
                UserReadOnlyData_Keys.Values = keys.ToArray();

                /// Define the store.
                UserDataRecord[] theStore = new UserDataRecord[values.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < values.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    // As with user data, values pair with UserReadOnlyData_Keys by position only.
                    theStore[i].userDataRecord = values[i];
                }

                /// Save the array variable.
                UserReadOnlyData_Values.Values = theStore;

                // Updated only when read-only data is present; otherwise the previous variable
                // value stays.
                userReadOnlyDataVersion.Value = System.Convert.ToInt32(infoResult.UserReadOnlyDataVersion);
            }

            /// Determine whether or not there is a character list count.
            if (infoResult.CharacterList != null)
            {
                /// Define the store.
                CharacterResult[] theStore = new CharacterResult[infoResult.CharacterList.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < infoResult.CharacterList.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<CharacterResult>();
                    // Wrapped per character so the list can be stored in an FsmArray of Unity
                    // objects; the order follows the result list.
                    theStore[i].characterResult = infoResult.CharacterList[i];
                }

                /// Save the array variable.
                characterList.Values = theStore;
            }

            /// Determine whether or not there is a character inventories count.
            if (infoResult.CharacterInventories != null)
            {
                /// Define the store.
                CharacterInventory[] theStore = new CharacterInventory[infoResult.CharacterInventories.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < infoResult.CharacterInventories.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<CharacterInventory>();
                    // One wrapper per character inventory, in the same order as the result list.
                    theStore[i].characterInventory = infoResult.CharacterInventories[i];
                }

                /// Save the array variable.
                characterInventories.Values = theStore;
            }

            /// Determine whether or not there is title data.
            if (infoResult.TitleData != null)
            {
                /// Concat the Keys.
                List<string> keys = new List<string>(infoResult.TitleData.Keys);
                /// Concat the Values.
                List<string> values = new List<string>(infoResult.TitleData.Values);

                /// Pass the Variables.
                TitleData_Keys.Values = keys.ToArray();
                /// Create a new array for the Values.
                TitleData_Values.Values = new object[values.Count];
                /// -/ Process the Values.
                for (int i = 0; i < values.Count; i++)
                {
                    TitleData_Values.Values[i] = values[i];
                }
            }

            /// Determine whether or not there is a player statistics count.
            if (infoResult.PlayerStatistics != null)
            {
                /// Define the store.
                StatisticValue[] theStore = new StatisticValue[infoResult.PlayerStatistics.Count];

                /// Store each individual operation in the Array Type.
                for (int i = 0; i < infoResult.PlayerStatistics.Count; i++)
                {
                    /// Cache the item action.
                    theStore[i] = ScriptableObject.CreateInstance<StatisticValue>();
                    // Statistics keep the result's order; a null list leaves playerStatistics
                    // holding whatever it held before.
                    theStore[i].statisticValue = infoResult.PlayerStatistics[i];
                }

                /// Save the array variable.
                playerStatistics.Values = theStore;
            }

            /// PVUE Log In to alert the game developer that the log in was successful.
            if (log)
            {
                // Logged only after every section has been copied, so an exception in any earlier
                // section skips this message and Finish.
                Debug.Log("PVUELog - Getting User Combined Info was successful (Client)!");
            }

            /// Finish the action.
            Finish();
        }

        /// <summary>
        /// Store the account info results.
        /// </summary>
        /// <param name="infoResult">The Information from the Login Result.</param>
        void StoreAccountInfo(PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload infoResult)
        {
            /// Determine whether or not there is a non-null account info.
            if (infoResult.AccountInfo != null)
            {
                /// Store the required information from the account info.
                accountInfoPlayFabID.Value = infoResult.AccountInfo.PlayFabId;
                // Timestamps are copied with ToString, so their format follows the current culture
                // rather than any fixed layout.
                accountInfoCreated.Value = infoResult.AccountInfo.Created.ToString();
                accountInfoUserName.Value = infoResult.AccountInfo.Username;

                // TitleInfo is dereferenced without its own null check; only AccountInfo itself is
                // tested above.
                titleInfoDisplayName.Value = infoResult.AccountInfo.TitleInfo.DisplayName;
                // The value is turned into text with ToString, so the output is the name or number
                // text, not a typed value.
                titleInfoOrigination.Value = infoResult.AccountInfo.TitleInfo.Origination.ToString();
                titleInfoCreated.Value = infoResult.AccountInfo.TitleInfo.Created.ToString();
                titleInfoFirstLogin.Value = infoResult.AccountInfo.TitleInfo.FirstLogin.ToString();
                titleInfoLastLogin.Value = infoResult.AccountInfo.TitleInfo.LastLogin.ToString();
                // A result that carries no ban state reads as not banned.
                titleInfoIsBanned.Value = infoResult.AccountInfo.TitleInfo.isBanned.GetValueOrDefault();

                /// Determine whether or not there is a account private info.
                if (infoResult.AccountInfo.PrivateInfo != null)
                {
                    // Each linked-account block below writes its variables only when that
                    // sub-object is present, so unlinked services keep the variables' prior values
                    // rather than being cleared.
                    privateInfoEmail.Value = infoResult.AccountInfo.PrivateInfo.Email;
                }

                /// Determine whether or not there is a facebook info.
                if (infoResult.AccountInfo.FacebookInfo != null)
                {
                    // Both Facebook fields are written together only when FacebookInfo exists.
                    facebookInfoID.Value = infoResult.AccountInfo.FacebookInfo.FacebookId;
                    facebookInfoName.Value = infoResult.AccountInfo.FacebookInfo.FullName;
                }

                /// Determine whether or not there is a steam info.
                if (infoResult.AccountInfo.SteamInfo != null)
                {
                    // Steam fields are written as a group only when SteamInfo exists.
                    steamInfoID.Value = infoResult.AccountInfo.SteamInfo.SteamId;
                    steamInfoCountry.Value = infoResult.AccountInfo.SteamInfo.SteamCountry;
                    // Currency and activation status are turned into text with ToString.
                    steamInfoCurrency.Value = infoResult.AccountInfo.SteamInfo.SteamCurrency.ToString();
                    steamInfoActivation.Value = infoResult.AccountInfo.SteamInfo.SteamActivationStatus.ToString();
                }

                /// Determine whether or not there is a game center info.
                if (infoResult.AccountInfo.GameCenterInfo != null)
                {
                    // Written only when GameCenterInfo exists.
                    gameCenterInfoID.Value = infoResult.AccountInfo.GameCenterInfo.GameCenterId;
                }

                /// Determine whether or not there is a ios device info.
                if (infoResult.AccountInfo.IosDeviceInfo != null)
                {
                    // Written only when IosDeviceInfo exists.
                    iOSInfoDeviceID.Value = infoResult.AccountInfo.IosDeviceInfo.IosDeviceId;
                }

                /// Determine whether or not there is a android device info.
                if (infoResult.AccountInfo.AndroidDeviceInfo != null)
                {
                    // Written only when AndroidDeviceInfo exists.
                    androidInfoDeviceID.Value = infoResult.AccountInfo.AndroidDeviceInfo.AndroidDeviceId;
                }

                /// Determine whether or not there is a kongregate info.
                if (infoResult.AccountInfo.KongregateInfo != null)
                {
                    // Kongregate ID and name are written as a pair.
                    kongregateInfoID.Value = infoResult.AccountInfo.KongregateInfo.KongregateId;
                    kongregateInfoName.Value = infoResult.AccountInfo.KongregateInfo.KongregateName;
                }

                /// Determine whether or not there is a psn info.
                if (infoResult.AccountInfo.PsnInfo != null)
                {
                    // PSN account and online IDs are written as a pair.
                    PSNInfoAccountID.Value = infoResult.AccountInfo.PsnInfo.PsnAccountId;
                    PSNInfoOnlineID.Value = infoResult.AccountInfo.PsnInfo.PsnOnlineId;
                }

                /// Determine whether or not there is a google info.
                if (infoResult.AccountInfo.GoogleInfo != null)
                {
                    // All four Google fields are written together; absent ones are copied as they
                    // come.
                    googleInfoID.Value = infoResult.AccountInfo.GoogleInfo.GoogleId;
                    googleInfoEmail.Value = infoResult.AccountInfo.GoogleInfo.GoogleEmail;
                    googleInfoGender.Value = infoResult.AccountInfo.GoogleInfo.GoogleGender;
                    googleInfoLocale.Value = infoResult.AccountInfo.GoogleInfo.GoogleLocale;
                }

                /// Determine whether or not there is a xbox info.
                if (infoResult.AccountInfo.XboxInfo != null)
                {
                    // Written only when XboxInfo exists.
                    XBOXInfoID.Value = infoResult.AccountInfo.XboxInfo.XboxUserId;
                }

                /// Determine whether or not there is a custom id info.
                if (infoResult.AccountInfo.CustomIdInfo != null)
                {
                    // Written only when CustomIdInfo exists.
                    customIDInfoID.Value = infoResult.AccountInfo.CustomIdInfo.CustomId;
                }
            }
        }
    }
}
