using UnityEngine;

public partial class CameraMovement : MonoBehaviour
{
    public CameraMovement() {
        zoomAmount = -150f;
    }
	// Use this for initialization
	void Start ()
    {
        player = GameObject.Find("Player");
        rigid = player.GetComponent<Rigidbody2D>();

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Scroll input moves zoom 5 units per axis step; the clamp keeps the camera z between -300
        // and -140.
        zoomAmount += Input.GetAxis("Mouse ScrollWheel") * 5f;
        zoomAmount = Mathf.Clamp(zoomAmount, -300f, -140f);
        // Each velocity component is clamped to -150..150, so the camera leads motion in any
        // direction.
        Vector3 addVel = new Vector3(Mathf.Clamp(rigid.velocity.x, -150f, 150f), Mathf.Clamp(rigid.velocity.y, -150f, 150f), 0f);
        // Resets z to zero before the lead offset is added; z is restored from zoomAmount below.
        transform.position = new Vector2(player.transform.position.x, player.transform.position.y);
        transform.position += addVel / 50;
        transform.position = new Vector3(transform.position.x, transform.position.y, zoomAmount);
    }
}
