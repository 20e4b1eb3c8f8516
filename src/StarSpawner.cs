/*
 * Fills the scene at start with 5000 stars spread in a square of ±starRange around the camera.
 * After that, each StarParticle moves itself to follow the camera.
 */
using UnityEngine;

public partial class StarSpawner : MonoBehaviour
{
    public StarSpawner() 
    {
        starRange = 1000.0f;
        zRange = 100f;
    }
	// Use this for initialization
	void Start ()
    {
        mainCam = Camera.main;
        for (int i = 0; i < 5000; i++)
        {
            SpawnStar();
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void SpawnStar()
    {
        // The prefab is loaded from Resources on each of the 5000 calls.
        Object starPrefab = Resources.Load("StarParticleObject");
        Instantiate(starPrefab, mainCam.transform.position + new Vector3(Random.Range(-starRange, starRange), Random.Range(-starRange, starRange), Random.Range(zRange, 0f)), Quaternion.identity);
    }
}
