/// <summary>
/// ShowUp ignores its arguments and just calls Show; the parameterless Hide calls the one-argument
/// Hide with null.
/// </summary>
public class UISimplePopup : BaseScreenUI
{
    protected virtual void Start()
    {
    }

    public virtual void ShowUp(string content = "", bool isYesNo = true, bool isStatus = false)
    {
        Show();
    }

    public void Hide()
    {
        Hide(null);
    }
}
