/*
 * Plays heavyhit 0.2 seconds after the static playing flag is set, polled once per frame in
 * Update.
 */
using UnityEngine;
using System.Collections;

public class AudioScript : MonoBehaviour
{
    public AudioClip heavyhit;
    public  AudioSource audio;
    public static bool playing;
    void Start()
    {
        playing = false;
        audio = GetComponent<AudioSource>();      
    }

    // Update is called once per frame
    void Update()
    {
        if(playing)
        {
            StartCoroutine(Play());
            // Cleared at once, so each raise starts only one delayed playback.
            playing = false;
        }

    }

    IEnumerator Play()
    {
        yield return new WaitForSeconds(0.2f);
        audio.PlayOneShot(heavyhit, 1);

    }
}
