/*
 * Keeps the listed objects alive across scene loads from Awake onward. RemoveFromDontDestroyOnload
 * moves them back into the active scene, so they are unloaded with it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyLoadScene : Singleton<DontDestroyLoadScene>
{
    public GameObject[] objects;

    private void Awake() {
        foreach (GameObject go in objects) {
            DontDestroyOnLoad(go);
        }
    }

    public void RemoveFromDontDestroyOnload() {
        foreach (GameObject go in objects) {
            SceneManager.MoveGameObjectToScene(go, SceneManager.GetActiveScene());
        }
    }
}
