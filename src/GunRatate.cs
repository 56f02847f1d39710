using UnityEngine;

/// <summary>
/// Spins the object about its Y axis by speed degrees each frame, so the turn rate depends on frame
/// rate.
/// </summary>
public class GunRatate : MonoBehaviour
{

    public float speed = 0.5f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, speed, 0);

    }
}
