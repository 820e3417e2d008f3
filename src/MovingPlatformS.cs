/*
 * Hands its waypoint list to the PlatformS in Awake, before that platform's first Update needs it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovingPlatformS : MonoBehaviour
{
    public List<GameObject> gameObjects;
    public PlatformS platformS;
    void Awake()
    {
        platformS.setGo(gameObjects);
    }
}
