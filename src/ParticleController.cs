/*
 * Short-lived effect object, removed 0.2 seconds after it starts updating, or at once when
 * FinishAnim runs.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Destroy(gameObject, 0.2f);
    }

    void FinishAnim()
    {
        Destroy(gameObject);
    }
}
