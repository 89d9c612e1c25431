/*
 * An on-screen joystick that steers the player. Starting a drag activates the player. While the
 * game is playing, each drag event turns the pointer into a world point through the UI camera,
 * sets the player's angle from the pad centre, and moves the knob toward the pointer up to
 * controlGapLimit. Ending a drag puts the knob back on the pad.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
	[SerializeField] Transform basePad;
	[SerializeField] Transform control;
	[SerializeField] PlayerMovementController playerMovement;
	[SerializeField] Camera cameraUI;
	/// <summary>
	/// The largest world distance the knob may sit from the pad centre.
	/// </summary>
	[SerializeField] float controlGapLimit = 1;

	Vector2 currentPos { get; set; }

	public void OnBeginDrag(PointerEventData eventData)
	{	
		// The player is activated even when the state is not IsPlaying, unlike the other two
		// handlers.
		playerMovement.ActivatePlayer();
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (GameController.Instance.State != GameState.IsPlaying) return;

		currentPos = cameraUI.ScreenToWorldPoint(eventData.position);
		playerMovement.Angle = Utility.GetAngleBetweenPos(basePad.position, currentPos);

        if (Vector3.Distance(basePad.position, currentPos) > controlGapLimit)
        {
            // Past the limit, the knob sits on a circle of radius controlGapLimit along the same
            // angle. For example, a limit of 1 and an angle of 90 put it one unit straight above
            // the pad.
            control.position = basePad.position + new Vector3(Mathf.Cos(playerMovement.Angle * Mathf.Deg2Rad), Mathf.Sin(playerMovement.Angle * Mathf.Deg2Rad)) * controlGapLimit;
        }
        else
        {
            control.position = currentPos;
        }
    }

	public void OnEndDrag(PointerEventData eventData)
	{
		if (GameController.Instance.State != GameState.IsPlaying) return;

        control.position = basePad.position;
    }

}
