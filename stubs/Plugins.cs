// Stand-ins for two community scripts: PlayerPrefsX and ObjectPool's Recycle.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);
    public static bool GetBool(string name, bool defaultValue) => PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) == 1;
}

public static class ObjectPool
{
    public static void Recycle(this Component obj) => obj.gameObject.SetActive(false);
}
