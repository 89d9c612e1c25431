/*
 * A rating widget that passes ShowEffect straight to UIRate without changing it.
 */
using UnityEngine;

public class GameStarRating : UIRate
{
    protected override void ShowEffect(int i)
    {
        base.ShowEffect(i);
    }
}
