/*
 * Steps the object by amnt per key press and handles 2D collisions by tag: Enemy plays heavyhit
 * and destroys the enemy, Warp loads build index 2, Ending loads index 3.
 */
using UnityEngine;

public class Gridmove : MonoBehaviour {

    public AudioClip heavyhit;
    public float amnt = 2f;
    AudioSource audio;
    void OnCollisionEnter2D(Collision2D coll)
    {

        // Looked up on each collision, since Start leaves audio unset.
        audio = GetComponent<AudioSource>();

        if (coll.gameObject.tag == "Enemy")
        {
            audio.PlayOneShot(heavyhit);
            Destroy(coll.gameObject);
        }

        if (coll.gameObject.tag == "Warp")
        {          
            Application.LoadLevel(2);
        }

        if (coll.gameObject.tag == "Ending")
        {
            Application.LoadLevel(3);
        }
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
        
        if(Input.GetKeyDown(KeyCode.W))
        {
            // GetKeyDown fires once per press, so with amnt 2 one tap of W moves y from 0 to 2;
            // assigning a Vector2 also sets z to 0.
            transform.position = new Vector2(transform.position.x, transform.position.y + amnt);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            transform.position = new Vector2(transform.position.x  , transform.position.y - amnt);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {           
            transform.position = new Vector2(transform.position.x + amnt, transform.position.y);
        }
        if (Input.GetKeyDown(KeyCode.A))
        {            
            transform.position = new Vector2(transform.position.x - amnt, transform.position.y);
        }
    }
}
