/*
 * Start clones the player or enemy marker prefab according to isPlayer; every frame afterwards the
 * clone is moved to this object's position, so each tracked object owns one marker.
 */
using UnityEngine;

public class miniMapPoints : MonoBehaviour 
{
    public GameObject player;
    public GameObject enemy;
    public bool isPlayer;
    private Transform point;
    void Start()
    {
        if (isPlayer)
        {
            point = (Instantiate(player) as GameObject).GetComponent<Transform>();
        }
        else
        {
            point = (Instantiate(enemy) as GameObject).GetComponent<Transform>();
        }
    }
    void Update()
    {
        point.position = transform.position;
    }
}
