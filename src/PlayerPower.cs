/*
 * Per-character speed and shot stats, read by PlayerController at start.
 */
using UnityEngine;

public class PlayerPower : MonoBehaviour
{
    public float PlayerSpeed;
    public float PlayerShoot;

}
