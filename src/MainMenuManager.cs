/*
 * Menu buttons call these public methods to load scenes by build index, open or close the settings
 * and tutorial panels, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// Build index of the scene that Play loads; the scene must be in the build settings for
    /// LoadScene to find it.
    /// </summary>
    [SerializeField] int loadNextLevel;

    [SerializeField] private GameObject settingWindow;
    [SerializeField] private GameObject tutoWindow;

    public void Play()
    {
        SceneManager.LoadScene(loadNextLevel);
    }

    public void ShowSettingsWindow()
    {
        settingWindow.SetActive(true);
    }

    public void CloseSettingsWindow()
    {
        settingWindow.SetActive(false);
    }

    public void ShowTutoWindow()
    {
        tutoWindow.SetActive(true);
    }

    public void CloseTutoWindow()
    {
        tutoWindow.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void LoadSceneIndex(int index)
    {
        SceneManager.LoadScene(index);
    }
}
