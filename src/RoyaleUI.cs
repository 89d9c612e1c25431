/*
 * Pages a strip of three screens by drag. A quick swipe steps one page; any other drag snaps to
 * the page nearest the strip's position. OnBeginDrag records the time and pointer x that OnEndDrag
 * compares against. MoveScreen then notifies listeners, updates the mini UI and tweens the strip.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoyaleUI : MonoBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler
{	
	[SerializeField]
	private ScrollRect screenScroll;
	[SerializeField]
	private RectTransform screens;
	[SerializeField]
	private RoyaleMiniUI miniUI;
	private int currentIndex;
	private float startDragTime;
	private float startPosX;
	private float minSwipeTime = 1;
	private float minSwipeDistance = 40;
	[SerializeField]
	private float screenViewSize = 750;
	[SerializeField]
	private float screenSize = 750;

	public Action<int> OnIndexChanged
	{
		get; set;
	}

	public void MoveScreen(int index)
	{
		currentIndex = index;
		if (OnIndexChanged != null)
		{
			OnIndexChanged(currentIndex);
		}
		miniUI.SwitchScreen(currentIndex);
		// Index 0 sits at +screenSize, 1 at 0 and 2 at -screenSize, so with 750 index 2 tweens to
		// -750.
		screens.DOLocalMoveX(screenSize * (1 - currentIndex), 0.5f).SetEase(Ease.OutQuad);
	}

	public void OnBeginDrag(PointerEventData data)
	{
		startDragTime = Time.realtimeSinceStartup;
		startPosX = data.position.x;
	}

	public void OnDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData data)
	{
		// Without a swipe the position snaps; for example, x 400 with size 750 gives ceil(0.03) =
		// 1, so index 0.
		if (Time.realtimeSinceStartup - startDragTime <= minSwipeTime)
		{
			if (Mathf.Abs(data.position.x - startPosX) >= minSwipeDistance)
			{
				if (data.position.x < startPosX)
				{
					// A leftward swipe goes to the next page.
					if (currentIndex < 2)
						currentIndex++;
				}
				else if (currentIndex > 0)
					currentIndex--;
			}
			else
				currentIndex = 1 - Mathf.CeilToInt(screens.localPosition.x / screenSize - 0.5f);
		}
		else
			currentIndex = 1 - Mathf.CeilToInt(screens.localPosition.x / screenSize - 0.5f);

		// Snapping past either edge can give -1 or 3; such drags snap to the nearest edge page.
		if (currentIndex > -1 && currentIndex < 3)
			MoveScreen(currentIndex);
		else
			MoveScreen(Mathf.Clamp(currentIndex, 0, 2));
	}
}
