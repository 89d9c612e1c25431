/*
 * Moves GameController's player each frame after ActivatePlayer, and only while the state is
 * IsPlaying. The heading turns toward Angle by part of the gap, scaled by sensitivity, 5 and the
 * frame time. The player then advances along the heading at its move speed, with 0 degrees to the
 * right and 90 up.
 */
using UnityEngine;

public class PlayerMovementController : MonoBehaviour
{
    public float Angle { get; set; }

    bool isActive;
    float heading;

    public void ActivatePlayer()
    {
        isActive = true;
    }

    private void Update()
    {
        if (!isActive || GameController.Instance.State != GameState.IsPlaying) return;

        var player = GameController.Instance.Player;
        // DeltaAngle takes the short way round: heading 350 and Angle 10 give +20, not -340.
        heading += Mathf.DeltaAngle(heading, Angle) * player.Sensitivity * 5f * Time.deltaTime;
        player.transform.position += new Vector3(Mathf.Cos(heading * Mathf.Deg2Rad), Mathf.Sin(heading * Mathf.Deg2Rad)) * (player.MoveSpeed * Time.deltaTime);
    }
}
