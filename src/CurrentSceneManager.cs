/*
 * Holds a scene-wide flag that tells whether the player is present. It can be set in the inspector
 * and changed by other code through the property.
 */
using UnityEngine;

public class CurrentSceneManager : Singleton<CurrentSceneManager>
{
    [SerializeField] private bool isPlayerPresent;
    public bool IsPlayerPresent { 
        get => isPlayerPresent; 
        set => isPlayerPresent = value; 
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
