/*
 * The in-game HUD screen. While the game state is IsPlaying, it refreshes the crystal and
 * destroyed-enemy counts every frame. It also turns the joystick and pause button on and off
 * together.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : BaseScreenUI
{
    [SerializeField] AudioClip[] bgmGame;
    
    [SerializeField] Text txtCrystal;

    [SerializeField] Text txtTotalEnemies;

    [SerializeField] GameObject joystick;
    [SerializeField] GameObject btnPause;

    public override void Show(UnityAction callback = null)
    {
        base.Show(callback);

        ShowGameInteractives();
    }

    private void Update()
    {
        if (GameController.Instance.State == GameState.IsPlaying)
        {
            txtCrystal.text = GameController.Instance.Game.Crystal.ToString();
            txtTotalEnemies.text = GameController.Instance.Game.TotalEnemiesDestroyed.ToString();
        }
    }

    public void ShowGameInteractives()
    {
        joystick.SetActive(true);
        btnPause.SetActive(true);

        // Passing null to OnEndDrag snaps the knob back to the pad, but only while the state is
        // IsPlaying.
        joystick.GetComponent<Joystick>().OnEndDrag(null);
    }

    public void HideGameInteractives()
    {
        joystick.SetActive(false);
        btnPause.SetActive(false);
    }

    /// <summary>
    /// An overload with no parameters that runs the base hide with no callback.
    /// </summary>
    public void Hide()
    {
        Hide(null);
    }
}
