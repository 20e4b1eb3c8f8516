/*
 * Drives the player ship from input each physics step. Throttle pushes the body along its facing
 * and scales the rocket flame to match. Horizontal input turns it. Holding Dampen raises linear
 * drag gradually, and releasing it clears the drag at once.
 */
using UnityEngine;

public partial class PlayerMovement : MonoBehaviour
{
    public PlayerMovement() {
        rocketForce = 10f;
        rotForce = 1f;
    }
	// Use this for initialization
	void Start ()
    {
        rigid = GetComponent<Rigidbody2D>();

    }
	
	// FixedUpdate is called once per physics step
	void FixedUpdate ()
    {
        rigid.AddForce(transform.up * rocketForce * Input.GetAxis("Throttle"));
        rocketFire.emissionRate = Input.GetAxis("Throttle") * 100f;
        rocketFire.startSize = Input.GetAxis("Throttle") * 0.2f;
        if (Input.GetButton("Horizontal"))
        {
            // The negated rotForce makes positive Horizontal input give negative torque, so
            // pressing right turns the ship clockwise.
            rigid.AddTorque(Input.GetAxis("Horizontal") * -rotForce);
        }
        if (Input.GetButton("Dampen"))
        {
            if (rigid.drag < 5)
            {
                // Inside FixedUpdate, Time.deltaTime gives the fixed step. At 0.02 s, drag grows
                // 0.04 per step and reaches about 5 after roughly 2.5 s.
                rigid.drag += Time.deltaTime * 2;
            }
        }
        else
        {
            rigid.drag = 0;
        }
    }
}
