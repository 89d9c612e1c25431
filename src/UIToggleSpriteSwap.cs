/*
 * A two-state toggle: assigning IsOn also swaps the Image's sprite, and OnClick flips the state
 * and raises OnValueChange with the new value. The sprite stays as it was until IsOn is first
 * assigned.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIToggleSpriteSwap : MonoBehaviour
{
    [SerializeField] Sprite spriteOn;
    [SerializeField] Sprite spriteOff;

    public UnityEvent<bool> OnValueChange = new UnityEvent<bool>();

    public bool IsOn
    {
        get;
        set
        {
            field = value;
            GetComponent<Image>().sprite = value ? spriteOn : spriteOff;
        }
    }

    public void OnClick()
    {
        IsOn = !IsOn;
        OnValueChange.Invoke(IsOn);
    }
}
