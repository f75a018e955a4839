/*
 * Orbits the object about world up around the point (0,-4.5,0), at rotationSpeed degrees per
 * second.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour

{

    public float rotationSpeed;
    void Start() { }
    void Update()
    {
        transform.RotateAround(new Vector3(0, -4.5f, 0), Vector3.up, rotationSpeed * Time.deltaTime);
    }


}
