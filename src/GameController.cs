/*
 * Holds the character list, the player, the game state, and a per-run GameData kept apart from the
 * saved one. StartGame gives each run a fresh GameData, counts the play in the saved data and
 * saves it, then sets IsPlaying.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public List<Character> Characters;

    public Character Player { get; set; }
    public GameState State { get; set; }
    public GameData Game { get; private set; }

    public int TotalPlayTimes => DataController.Instance.Data.PlayTimes;

    private void Awake()
    {
        Instance = this;
    }

    public void StartGame()
    {
        Game = new GameData();
        DataController.Instance.Data.PlayTimes++;
        DataController.Instance.SaveData();
        State = GameState.IsPlaying;
    }
}
