/*
 * Collects every AudioSource on this GameObject in Awake so other scripts can index them.
 */
using UnityEngine;

public class Audios : MonoBehaviour {

    public  AudioSource[] audios;


    void Awake()
    {
        audios = gameObject.GetComponents<AudioSource>();
    }
}
