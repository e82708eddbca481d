/*
 * Moves the object one unit per arrow-key press.
 */
using UnityEngine;

public class WASDmovement : MonoBehaviour {
    

    
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {

            // Transform.position returns a copy, so the change is made on a local and written
            // back; x 3 becomes 2.
            Vector3 position = transform.position;
            position.x--;
            transform.position = position;
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {

            Vector3 position = transform.position;
            position.x++;
            transform.position = position;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {

            Vector3 position = transform.position;
            position.y++;
            transform.position = position;
        }

        // Checked independently, so Up and Down in one frame cancel out.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {

            Vector3 position = transform.position;
            position.y--;
            transform.position = position;
        }



    }
}
