/*
 * Polls the number keys 1 to 4 every frame and writes each pressed key to the console.
 */
using UnityEngine;

public class ButtonInput : MonoBehaviour
{
    [SerializeField]
    private Transform slots;
    void Start()
    {

    }

    void Update()
    {
        CheckInput();
    }

    public void CheckInput()
    {
        // GetChild(0) runs every frame before the key test, so this object needs at least one
        // child.
        if (transform.GetChild(0).gameObject && Input.GetKeyDown(KeyCode.Alpha1))
        {
            Debug.Log(KeyCode.Alpha1);         
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Debug.Log(KeyCode.Alpha2);
            
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            Debug.Log(KeyCode.Alpha3);
            
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            Debug.Log(KeyCode.Alpha4);
        
        }
    }
}
