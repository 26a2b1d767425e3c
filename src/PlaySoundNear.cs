/*
 * Plays the target object's audio each time an object tagged Player enters or leaves this trigger
 * collider.
 */
using System;
using UnityEngine;

[Serializable]
public class PlaySoundNear : MonoBehaviour
{
    public GameObject target;

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            target.audio.Play();
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            target.audio.Play();
        }
    }

    public void Main()
    {
    }
}
