using UnityEngine;

// The fields of the six scripts: tunables and what the scene sets are public, what Start fills is
// private.
public partial class CameraMovement
{
    public float zoomAmount;
    GameObject player;
    Rigidbody2D rigid;
}

public partial class Planet
{
    public float mass;
    GameObject player;
}

public partial class PlayerMovement
{
    public float rocketForce, rotForce;
    public ParticleSystem rocketFire;
    Rigidbody2D rigid;
}

public partial class ProjectilePath
{
    GameObject[] circles;
    Rigidbody2D rigid;
}

public partial class StarParticle
{
    public float starRange, zRange;
    Camera mainCam;
}

public partial class StarSpawner
{
    public float starRange, zRange;
    Camera mainCam;
}
