/// <summary>
/// The game-server region shown in the editor by the StartGame, GetCurrentGames and Matchmake
/// actions. They convert it to PlayFab.ClientModels.Region by number, so it keeps that enum's
/// members in the same order with the same values.
/// </summary>
public enum Region
{
    USCentral,
    USEast,
    EUWest,
    Singapore,
    Japan,
    Brazil,
    Australia
}
