/*
 * Static fields give one process-wide set of P-VUE values. Unity doesn't serialize statics, so
 * these values aren't saved with the asset and are reset on a domain reload.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;
using PlayFab.Internal;
using WeltaLin;
using WeltaLin.ClientModels;

public class PVUE_Manager : ScriptableObject
{
	public static PVUE_Images images;
	public static string pvueVersion = "0.3.3.3";

	public static string pvueDeveloperKey;
	public static string pvueTitleID;

	/// <summary>
	/// These per-instance flags are serialized with the asset but hidden from the Inspector.
	/// </summary>
	[HideInInspector] public bool settingsMenu;
	[HideInInspector] public bool economyMenu;
	[HideInInspector] public bool leaderboardMenu;
	[HideInInspector] public bool contentMenu;
}
