using UnityEngine;

public class rigid : MonoBehaviour
{
    public float speed;

    void FixedUpdate()
    {
        //Rotate the sprite about the Z axis in the "normal" way.
        Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.rotation = Quaternion.LookRotation(transform.position - mousePoint, Vector3.forward);

        var rig = GetComponent<Rigidbody2D>();
        // Keeps only the Z rotation so the sprite stays flat after LookRotation.
        transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z);
        // Clears collision spin so only the mouse sets facing.
        rig.angularVelocity = 0f;
        float move = Input.GetAxis("Vertical");

        // Accelerate forwards in the direction this GameObject is facing
        rig.AddForce(gameObject.transform.up * speed * move);
    }
}
