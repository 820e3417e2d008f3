/*
 * Moves a platform in a loop through its waypoint objects at a speed chosen once at start, and
 * draws the closed route as blue lines in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovingPlateform : MonoBehaviour
{
    [SerializeField] List<GameObject> gameObjects;
    float speed;
    float speedMin = 5f;
    float speedMax = 10f;
    int indexPosition;
    Vector3 nextPosition;

    // Start is called before the first frame update
    void Start()
    {
        speed = Random.Range(speedMin, speedMax);
    }

    void Update()
    {
        MovePlatform();
    }

    private void MovePlatform()
    {
        // MoveTowards never overshoots and returns the target exactly once it is within one step,
        // so the equality check can pass; at least one waypoint is required.
        transform.position = Vector3.MoveTowards(transform.position, gameObjects[indexPosition].transform.position, speed * Time.deltaTime);

        if (transform.position == gameObjects[indexPosition].transform.position)
        {
            indexPosition += 1;
        }

        // Wraps after the last waypoint: with 3 waypoints, index 3 becomes 0.
        if (indexPosition == gameObjects.Count)
        {
            indexPosition = 0;
        }
    }

    private void OnDrawGizmos()
    {
        if (gameObjects != null)
        {
            if (gameObjects.Count > 0)
            {
                for (int i = 0; i < gameObjects.Count; i++)
                {
                    Gizmos.color = Color.blue;

                    GameObject start = gameObjects[i];

                    GameObject end;

                    // Indexing past the last waypoint throws, and the catch wraps to the first so
                    // the drawn route closes.
                    try
                    {
                        end = gameObjects[i + 1];
                    }
                    catch (System.Exception)
                    {
                        end = gameObjects[0];
                    }

                    if (end == null)
                    {
                        end = gameObjects[0];
                    }

                    Gizmos.DrawLine(start.transform.position, end.transform.position);
                }
            }
        }
    }

}
