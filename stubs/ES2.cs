// Stand-in for Easy Save 2: one binary file per value, written by the ES2Type for its type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public abstract class ES2Type(Type type)
{
    public Type type = type;
    public abstract void Write(object obj, ES2Writer writer);
    public abstract object Read(ES2Reader reader);
    public abstract void Read(ES2Reader reader, object obj);
}

public class ES2Writer(BinaryWriter writer)
{
    public void Write(int value) => writer.Write(value);
    public void Write<T>(List<T> value) { Write(value.Count); value.ForEach(item => Write(Convert.ToInt32(item))); }
}

public class ES2Reader(BinaryReader reader)
{
    /// <summary>
    /// Reads an Int32 whatever T is, whereas Easy Save reads each supported type in its own format.
    /// </summary>
    public T Read<T>() => (T)(object)reader.ReadInt32();
    public List<T> ReadList<T>() => Enumerable.Range(0, reader.ReadInt32()).Select(_ => Read<T>()).ToList();
}

public static class ES2
{
    static string PathOf(string identifier) => Path.Combine(Application.persistentDataPath, identifier);

    static ES2Type TypeFor(Type type) => type.Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ES2Type)))
        .Select(t => (ES2Type)Activator.CreateInstance(t)).First(t => t.type == type);

    public static bool Exists(string identifier) => File.Exists(PathOf(identifier));

    public static void Save<T>(T data, string identifier)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        using var writer = new BinaryWriter(File.Create(PathOf(identifier)));
        TypeFor(typeof(T)).Write(data, new ES2Writer(writer));
    }

    public static T Load<T>(string identifier)
    {
        using var reader = new BinaryReader(File.OpenRead(PathOf(identifier)));
        return (T)TypeFor(typeof(T)).Read(new ES2Reader(reader));
    }
}
