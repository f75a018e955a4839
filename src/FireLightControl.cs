/*
 * Makes a light flicker by sampling Perlin noise along time at a random fixed row. Each light gets
 * its own smooth pattern, and its intensity stays between minIntensity and maxIntensity.
 */
using UnityEngine;
 
public class FireLightControl : MonoBehaviour
{
    // 用于获取光照对象
    private Light fireLight;
 
    // 用Perlin噪声的随机化值 -> 让效果出现规律
    private float randomValue;
 
    // 然后是光线的最大和最小强度，用滑动条去控制
    [Range(0, 8)]
    public float minIntensity = 1.5f;
    /// <summary>
    /// If maxIntensity is set below minIntensity, the Lerp still works and just runs from the
    /// higher value down.
    /// </summary>
    [Range(0, 8)]
    public float maxIntensity = 2.5f;
     
    // Use this for initialization
    void Start()
    {
        // 获取Light组件
        fireLight = GetComponent<Light>();
         
        // 随机化Perlin颠簸光效
        randomValue = Random.Range(0.0f, 65000.0f);
    }
 
    // Update is called once per frame
    void Update()
    {
        // 使用PerlinNoise公式用随机值和当前时间作为其参数获得一个Perlin噪声的0,1的值
        float noise = Mathf.PerlinNoise(randomValue, Time.time);
         
        // 用噪声值的当前变化去线性调整光线的强度
        // 主要公式：(end-start) * delt -> 到达end点的距离百分比，加上start->end的距离就是当前光线强度
        fireLight.intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);
    }
}
