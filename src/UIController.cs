/*
 * Shows the home screen in Start and the game screen when ShowGameUI is called; both screens come
 * from serialized fields.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    public static UIController Instance;

    [SerializeField] HomeUI homeUI;
    [SerializeField] GameUI gameUI;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        homeUI.Show();
    }

    public void ShowGameUI()
    {
        gameUI.Show();
    }
}
