/*
 * Draws a predicted flight path by placing each prediction marker one step beyond the previous
 * one. The first step starts from the player's current position and velocity. Each step bends the
 * carried velocity by the same unit-length pull per planet that Planet applies to the player.
 */
using UnityEngine;

public partial class ProjectilePath : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        circles = GameObject.FindGameObjectsWithTag("PredictionPoint");
        rigid = GameObject.Find("Player").GetComponent<Rigidbody2D>();

    }
	
	// Update is called once per frame
	void Update ()
    {
        Vector2 vel = new Vector2(0, 0);
		// vel is carried between markers and only reset at j == 0, so the predicted velocity
		// accumulates along the path.
		for (int j = 0; j < circles.Length; j++)
        {
            Vector2 tempPos;
            if (j == 0)
            {
                tempPos = rigid.transform.position;
                vel = rigid.velocity;
            }
            else
            {
                tempPos = circles[j - 1].transform.position;
            }
            GameObject[] planets = GameObject.FindGameObjectsWithTag("Planet");
            for (int i = 0; i < planets.Length; i++)
            {
                Vector2 distVector = new Vector2(planets[i].transform.position.x - tempPos.x, planets[i].transform.position.y - tempPos.y);
                // Every planet adds the same unit-length pull whatever its distance. For example,
                // a player at (0,0) moving at (2,0) with one planet at (10,0) gets vel (3,0), so
                // the first marker sits at (3,0).
                vel += distVector / distVector.magnitude;
            }
            tempPos += vel;
            circles[j].transform.position = tempPos;
            circles[j].transform.position = new Vector3(circles[j].transform.position.x, circles[j].transform.position.y, -130);
        }
    }
}
