/*
 * Platform that loops through waypoints given by setGo at speed units per second, returning to the
 * first after the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformS : MonoBehaviour
{
    public float speed = 2f;

    private List<GameObject> gameObjects;
    private int gameObjectIndex;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    void Move()
    {
        // Needs setGo called first; MoveTowards lands exactly on the target, which lets the
        // equality check advance the index.
        transform.position = Vector3.MoveTowards(transform.position, gameObjects[gameObjectIndex].transform.position, speed * Time.deltaTime);
        if(transform.position == gameObjects[gameObjectIndex].transform.position)
        {
            gameObjectIndex++;
        }
        if(gameObjectIndex == gameObjects.Count)
        {
            gameObjectIndex = 0;
        }
    }


    public void setGo(List<GameObject> gameObjects)
    {
        this.gameObjects = gameObjects;
    }
}
