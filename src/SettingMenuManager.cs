/*
 * Links the settings UI to an AudioMixer and to the screen. Start reads the mixer's "Music" and
 * "Sound" values into the sliders, fills the dropdown with distinct width × height pairs, selects
 * the current screen size and sets full screen. The public setters apply later slider, toggle and
 * dropdown changes.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingMenuManager : MonoBehaviour
{
    [SerializeField] private AudioMixer audioMixer;
    Resolution[] resolutions;
    public TMP_Dropdown resolutionDrop;
    [SerializeField] private Slider musicSlider;
    [SerializeField] private Slider soundSlider;

    public void Start()
    {
        audioMixer.GetFloat("Music", out float musicVolume);
        musicSlider.value = musicVolume;
        audioMixer.GetFloat("Sound", out float soundsVolume);
        soundSlider.value = soundsVolume;
        // Copying only width and height drops refresh rate, so Distinct merges modes that differ
        // only in refresh rate; the array order matches the dropdown, which ChangeResolution
        // relies on.
        resolutions = Screen.resolutions.Select(resolution => new Resolution
        {
            width = resolution.width,
            height = resolution.height
        }).Distinct().ToArray();
        resolutionDrop.ClearOptions();
        List<string> options = new List<string>();
        // Stays 0 if no listed size matches the current screen.
        int currentResolutionIndex = 0;
        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + " x " + resolutions[i].height;
            options.Add(option);
            if (resolutions[i].width == Screen.width && resolutions[i].height == Screen.height)
            {
                currentResolutionIndex = i;
            }
        }
        resolutionDrop.AddOptions(options);
        resolutionDrop.value = currentResolutionIndex;
        resolutionDrop.RefreshShownValue();

        Screen.fullScreen = true;
    }

    public void SetVolume(float volume)
    {
        audioMixer.SetFloat("Music", volume);
    }
    public void SetSound(float volume)
    {
        audioMixer.SetFloat("Sound", volume);
    }

    public void SetFullScreen(bool isFullScreen)
    {
        Screen.fullScreen = isFullScreen;
    }

    public void ChangeResolution(int index)
    {
        Resolution resolution = resolutions[index];
        // Keeps the current full screen setting when changing size.
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }


}
