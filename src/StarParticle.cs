/*
 * Recycles one background star when the camera leaves it behind. Once the star is more than
 * starRange from the camera in the XY plane, it hides and jumps to a random spot near the camera.
 */
using UnityEngine;

public partial class StarParticle : MonoBehaviour
{
    public StarParticle() 
    {
        starRange = 1000.0f;
        zRange = 100f;
    }
	// Use this for initialization
	void Start ()
    {
        mainCam = Camera.main;
        // Random.Range(zRange, 0f) picks a depth between 0 and 100.
        transform.position = new Vector3(transform.position.x, transform.position.y, Random.Range(zRange, 0f));
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Only X and Y are compared, so star depth never affects recycling. With the camera at
        // (0,0), a star at (1200,0) is farther than 1000 and is moved.
        if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(mainCam.transform.position.x, mainCam.transform.position.y)) > starRange)
        {
            transform.localScale = new Vector3(0f, 0f, 0f);
            transform.position = new Vector3(mainCam.transform.position.x + Random.Range(-starRange, starRange), mainCam.transform.position.y + Random.Range(-starRange, starRange), Random.Range(zRange, 0f));
            // New spots are drawn from a square, so corner spots up to about 1414 away can be
            // recycled again on the next frame. This loop rerolls only spots closer than 100,
            // which keeps stars out of the camera's immediate area.
            while (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(mainCam.transform.position.x, mainCam.transform.position.y)) < 100.0f)
            {
                transform.position = new Vector3(mainCam.transform.position.x + Random.Range(-starRange, starRange), mainCam.transform.position.y + Random.Range(-starRange, starRange), Random.Range(zRange, 0f));
            }
            transform.localScale = new Vector3(.25f, .25f, .25f);
        }
	}
}
