/*
 * Makes the camera trail the player at the spacing recorded in Start, easing toward that spot
 * every frame.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFollowing : MonoBehaviour
{

    Vector3 offset;
    public Transform player;
    public int SmoothMove=5;
    public bool isRotate;


    void Start()
    {
        offset= player.position-transform.position;
    }
    
    // Update is called once per frame
    void Update()
    {
        // At 60 fps with SmoothMove 5 the factor is about 0.083, so the camera closes roughly 8%
        // of the remaining gap each frame.
        transform.position=Vector3.Lerp(transform.position,player.position- offset,Time.deltaTime*SmoothMove);
    }
    


}
