using UnityEngine;

public partial class Planet : MonoBehaviour
{
    public Planet() {
        mass = 0.1f;
    }
	// Use this for initialization
	void Start ()
    {
        player = GameObject.Find("Player");
    }
	
	// FixedUpdate is called once per physics step
	void FixedUpdate ()
    {
        // Points from the player toward this planet.
        Vector2 distVector = new Vector2(transform.position.x - player.transform.position.x, transform.position.y - player.transform.position.y);
        // Adds a force of magnitude one toward the planet regardless of distance; mass is not used
        // here.
        player.GetComponent<Rigidbody2D>().AddForce(distVector / distVector.magnitude);
    }
}
