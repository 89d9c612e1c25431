/*
 * Fields saved through ES2; GameController also keeps a fresh instance per run for in-game
 * counters.
 */
using System.Collections.Generic;

public class GameData
{
    public int BestScore;
    public int TotalEnemiesDestroyed;
    public int Crystal;
    public int PlayTimes;
    public int CharacterID;
    public List<int> CharacterIDs = new List<int>();
}
