/*
 * Holds assignable texture references: a P-VUE header image plus normal and selected settings
 * images.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;
using PlayFab.Internal;
using WeltaLin;
using WeltaLin.ClientModels;

public class PVUE_Images : ScriptableObject 
{
	public Texture pvueHeader;

	public Texture pvueSettingsNormal;
	public Texture pvueSettingsSelected;
}
