/*
 * The end-of-run screen, filled in by SetUp. It shows each score part with a plus sign, shows
 * their sum as the total and marks a new high score.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResultUI : BaseScreenUI
{
    [SerializeField] Text txtTitle;

    [SerializeField] Text txtTime;
    [SerializeField] Text txtCrystal;

    [SerializeField] Text txtBonus;
    [SerializeField] Text txtScore;

    [SerializeField] GameObject newHiScore;

    public void SetUp(string title, bool isNewHiScore, int time, int crystal, int bonus)
    {
        txtTitle.text = title;
        txtTime.text = "+" + time.ToString();
        txtCrystal.text = "+" + crystal.ToString();
        txtBonus.text = "+" + bonus.ToString();
        // The total is the plain sum. For example, time 30, crystal 12 and bonus 5 show 47.
        txtScore.text = (time + crystal + bonus).ToString();

        newHiScore.SetActive(isNewHiScore);

        if (isNewHiScore)
        {
            // A new high score tints the title yellow-green (200, 255, 0). Otherwise the title is
            // set back to white so an earlier highlight does not remain.
            txtTitle.color = new Color(200f / 255f, 1f, 0f, 1f);
        }
        else
        {
            txtTitle.color = Color.white;
        }
    }

    public void Hide()
    {
        Hide(null);
    }
}
