/*
 * Rating index n lights stars 0 to n and dims the rest to 30% alpha, so with five stars OnRate(2)
 * lights three and dims two. A lit star turns white and is tweened from scale 1.3 down to 1 over
 * 0.2 seconds. ShowEffect is virtual, so subclasses can change that effect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIRate : MonoBehaviour
{
    [SerializeField] Image[] stars;

    public void OnRate(int index)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if (i <= index)
            {
                ShowEffect(i);
            }
            else
            {
                stars[i].color = new Color(1f, 1f, 1f, 0.3f);
            }
        }
    }

    protected virtual void ShowEffect(int i)
    {
        stars[i].color = Color.white;
        stars[i].transform.localScale = Vector3.one * 1.3f;
        stars[i].transform.DOScale(1f, 0.2f);
    }
}
