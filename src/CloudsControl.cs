/*
 * Drifts the clouds along their local x and z axes in units per second, leaving height unchanged.
 */
using UnityEngine;
 
public class CloudsControl : MonoBehaviour
{
    // x轴方向的移动速度
    [Range(-10,10)]
    public float cloudsMoveSpeed_x = 0.0f;
    // z轴方向的移动速度
    [Range(-10, 10)]
    public float cloudsMoveSpeed_z = 0.0f;
     
    // Update is called once per frame
    void Update()
    {
        // 云朵的移动
        gameObject.transform.Translate(cloudsMoveSpeed_x * Time.deltaTime, 0, cloudsMoveSpeed_z * Time.deltaTime);
    }
}
