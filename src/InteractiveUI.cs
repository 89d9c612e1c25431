/*
 * A behaviour with no members of its own, adding nothing to MonoBehaviour.
 */
using UnityEngine;

public class InteractiveUI : MonoBehaviour
{
}
