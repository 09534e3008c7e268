/*
 * Stores a destination Transform in a public field and has no behavior of its own.
 */
using UnityEngine;

public class rushdoor : MonoBehaviour
{
    public Transform destination;
}
