using UnityEngine;

public class Movement : MonoBehaviour {

    public float speed = 10;

	/// <summary>
	/// Force accumulates every physics step a key is held; diagonal keys combine and opposite keys cancel.
	/// </summary>
	void FixedUpdate ()
    {
        if(Input.GetKey(KeyCode.W))
        {            
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * speed);
        }

        if(Input.GetKey(KeyCode.A))
        {           
            GetComponent<Rigidbody2D>().AddForce(-Vector2.right * speed);
        }

        if(Input.GetKey(KeyCode.S))
        {            
            GetComponent<Rigidbody2D>().AddForce(-Vector2.up * speed);
        }

        if(Input.GetKey(KeyCode.D))
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * speed);

        }
      
	}
}
