/*
 * Holds each character's price, move speed and turning sensitivity; PlayerMovementController reads
 * the last two.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    public int Price;
    public float MoveSpeed;
    public float Sensitivity;
}
