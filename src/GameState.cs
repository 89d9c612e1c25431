/// <summary>
/// Whether a run is in progress; PlayerMovementController moves the player only while IsPlaying.
/// </summary>
public enum GameState
{
    IsWaiting,
    IsPlaying
}
