/*
 * Holds layer, camera and material fields; every method body is empty.
 */
using UnityEngine;

public class XianShiCengJi : MonoBehaviour
{

    public int layer;
	public Camera cam;
	public Material mat;


    void SetLayer()
    {
    }


    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
