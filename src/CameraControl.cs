/*
 * Moves the object at a constant velocity along its own local axes. Frame time scales each step,
 * so speeds are units per second regardless of frame rate.
 */
using UnityEngine;
 
public class CameraControl : MonoBehaviour
{
    // x轴方向的移动速度
    [Range(-10,10)]
    public float cameraMoveSpeed_x = 0.0f;
    // y轴方向的移动速度
    [Range(-10, 10)]
    public float cameraMoveSpeed_y = 0.0f;
    // z轴方向的移动速度
    [Range(-10, 10)]
    public float cameraMoveSpeed_z = 0.0f;
     
    // Update is called once per frame
    void Update()
    {
        // 摄像机的移动
        gameObject.transform.Translate(cameraMoveSpeed_x * Time.deltaTime, cameraMoveSpeed_y * Time.deltaTime, cameraMoveSpeed_z * Time.deltaTime);
    }
}
