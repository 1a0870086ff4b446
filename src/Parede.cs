/*
 * Marks a wall; toocaSom decides whether an arrow hitting it plays the sound.
 */
using UnityEngine;

public class Parede : MonoBehaviour
{
    public bool toocaSom;
}
