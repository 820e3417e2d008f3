using UnityEngine;

public class Destroyer : MonoBehaviour
{
    [SerializeField] private int lifeTimer;
    void Start()
    {
        Destroy(gameObject, lifeTimer);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
