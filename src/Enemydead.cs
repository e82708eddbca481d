using UnityEngine;

public class Enemydead : MonoBehaviour {

    public int hitpoints = 1;
    public AudioClip heavy_hit;
    AudioSource audio;

    void OnCollisionEnter2D(Collision2D coll)
    {
        
        // The player's, as this may be destroyed right after.
        audio = coll.gameObject.GetComponent<AudioSource>();
        // Only Player contact costs a hitpoint; with the default of 1, the first touch destroys
        // this.
        if(coll.gameObject.tag == "Player")
        {
            audio.PlayOneShot(heavy_hit);
          hitpoints--;
        }

        if(hitpoints <= 0)
        {            
            Destroy(gameObject);
        }
        
    }

    void Start ()
    {
        
    }
	// Update is called once per frame
	void Update ()
    {
        
    }
}
