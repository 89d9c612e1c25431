/// <summary>
/// IsSoundOn is read from PlayerPrefs, defaulting to on, when Instance is created; DataController
/// sets IsFirstTimePlay.
/// </summary>
public class Global
{
    public static Global Instance = new Global();

    public bool IsSoundOn = PlayerPrefsX.GetBool("IsSoundOn", true);
    public bool IsFirstTimePlay;
}
