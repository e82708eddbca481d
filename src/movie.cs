/*
 * Shows the movies texture on this renderer's material and plays it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class movie : MonoBehaviour
{
    public MovieTexture movies;
    void Start()
    {
        GetComponent<Renderer>().material.mainTexture = movies;
        movies.Play();
    }
}
