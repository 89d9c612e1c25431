/*
 * Saves and loads GameData through ES2 as five integers followed by a list of integers, in one
 * fixed order. Both Read methods consume the values in exactly that order, so a field that is
 * added or moved must be changed in Write and Read together.
 */
using UnityEngine;

public class ES2UserType_GameData : ES2Type
{
    public ES2UserType_GameData() : base(typeof(GameData)) {}

    public override void Write(object obj, ES2Writer writer)
    {
        var data = (GameData)obj;
        writer.Write(data.BestScore);
        writer.Write(data.TotalEnemiesDestroyed);
        writer.Write(data.Crystal);
        writer.Write(data.PlayTimes);
        writer.Write(data.CharacterID);
        writer.Write<int>(data.CharacterIDs);
    }

    public override object Read(ES2Reader reader)
    {
        // Creates an empty GameData and fills it using the overload below.
        var data = new GameData();
        Read(reader, data);
        return data;
    }

    public override void Read(ES2Reader reader, object obj)
    {
        var data = (GameData)obj;
        data.BestScore = reader.Read<int>();
        data.TotalEnemiesDestroyed = reader.Read<int>();
        data.Crystal = reader.Read<int>();
        data.PlayTimes = reader.Read<int>();
        data.CharacterID = reader.Read<int>();
        // The list is read last, to mirror where Write puts it.
        data.CharacterIDs =reader.ReadList<int>();
    }
}
