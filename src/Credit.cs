/*
 * Returns to the scene named "MainMenu" when Escape is pressed, or when LoadMainMenu is called
 * directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credit : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            LoadMainMenu();
        }
    }

    public void LoadMainMenu() {
        SceneManager.LoadScene("MainMenu");
    }
}
