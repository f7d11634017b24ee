/*
 * Marks the object whose AudioSource Level uses to play step audio.
 */
using UnityEngine;

public class AudioRadio : MonoBehaviour
{
}
