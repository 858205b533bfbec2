/*
 * Plain serializable record pairing an enemy car object with its speed and track number.
 */
using UnityEngine;

[System.Serializable]
public class EnemyCar
{
    public GameObject Car;
    public float speed;
    public int TrackNumber;
}
