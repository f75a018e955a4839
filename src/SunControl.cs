/*
 * Spins the sun in place about its local x and y axes, at degrees per second scaled by frame time.
 */
using UnityEngine;
 
public class SunControl : MonoBehaviour
{
    // x轴方向的旋转速度
    [Range(-10 ,10)]
    public float sunRotationSpeed_x = 0.0f;
    // y轴方向的旋转速度
    [Range(-10, 10)]
    public float sunRotationSpeed_y = 0.0f;
     
    // Update is called once per frame
    void Update()
    {
        // 太阳模型的旋转
        gameObject.transform.Rotate(sunRotationSpeed_x * Time.deltaTime, sunRotationSpeed_y * Time.deltaTime, 0);
    }
}
