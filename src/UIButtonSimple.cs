/*
 * Darkens its Image's RGB to 70% while pressed, keeping alpha, and restores the colour recorded in
 * Awake on release. A colour set on the Image after Awake is overwritten at the next release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIButtonSimple : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Color StartColor;

    private void Awake()
    {
        StartColor = GetComponent<Image>().color;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        GetComponent<Image>().color = new Color(StartColor.r * 0.7f, StartColor.g * 0.7f, StartColor.b * 0.7f, StartColor.a);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GetComponent<Image>().color = StartColor;
    }
}
