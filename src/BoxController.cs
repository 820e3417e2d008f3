/*
 * Keeps a box at its stored x position unless isBeingPush is set.
 */
using UnityEngine;

public class BoxController : MonoBehaviour
{
    float xPosition;
    public bool isBeingPush;

    void Start()
    {
        xPosition = transform.position.x;        
    }

    void Update()
    {
    }

    /// <summary>
    /// When unpushed, x snaps back each physics step: stored 3 and shoved to 3.4 gives 3 again,
    /// while y stays free.
    /// </summary>
    private void FixedUpdate()
    {
        if (isBeingPush == false)
        {
            transform.position = new Vector3(xPosition, transform.position.y);
            return;
        }

        xPosition = transform.position.x;
    }
}
