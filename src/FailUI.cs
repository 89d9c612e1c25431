/*
 * A failure popup whose buttons load the Home or Game scene asynchronously. SetUp does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FailUI : UISimplePopup
{
    public void SetUp()
    {
    }

    public void OnButtonBack()
    {
        SceneManager.LoadSceneAsync("Home");
    }

    /// <summary>
    /// Replay loads the Game scene again from scratch.
    /// </summary>
    public void OnButtonReplay()
    {
        SceneManager.LoadSceneAsync("Game");
    }
}
