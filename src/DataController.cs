/*
 * Loads the saved GameData in Awake. With no save file, it starts new data owning character 0 and
 * marks a first play. SaveData writes the whole object back under the same key.
 */
using UnityEngine;

public class DataController : MonoBehaviour
{
    public static DataController Instance;

    public GameData Data { get; private set; }

    private void Awake()
    {
        Instance = this;

        if (ES2.Exists("GameData"))
        {
            Data = ES2.Load<GameData>("GameData");
        }
        else
        {
            Data = new GameData();
            Data.CharacterIDs.Add(0);
            Global.Instance.IsFirstTimePlay = true;
        }
    }

    public void SaveData()
    {
        ES2.Save(Data, "GameData");
    }
}
