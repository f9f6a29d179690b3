/*
 * Every frame moves this object to the X and Z of the camera named Main_Camera, with Y held at
 * zero.
 */
using UnityEngine;

public class minimapCamera : MonoBehaviour 
{
    private Transform mainCam;
    private Transform miniMap;
    void Start()
    {
        mainCam = GameObject.Find("Main_Camera").GetComponent<Transform>();
        miniMap = GetComponent<Transform>();
    }
    void Update()
    {
        miniMap.position = new Vector3(mainCam.position.x, 0, mainCam.position.z);
    }
}
