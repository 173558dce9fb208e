/*
 * Fills the resolution dropdown from the screen's supported resolutions, then sets each settings
 * control from its saved PlayerPrefs value. The static resolutions array is shared with
 * SettingsMenu, which turns a dropdown index back into a resolution.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public static Resolution[] resolutions;
    public Dropdown resolutionDropdown;
    public Dropdown qualityDropdown;
    public Toggle fullscreenToggle;
    public Slider musicSlider;
    public Slider soundSlider;
    public Dropdown deviceDropdown;
    List<string> options;

    void Awake(){
        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();
        options = new List<string>();
        // Options are added in array order, so dropdown index i names resolutions[i].
        for (int i=0; i<resolutions.Length; i++){
            string resolutionOption = resolutions[i].width + " x " + resolutions[i].height;
            options.Add(resolutionOption);
        }
        resolutionDropdown.AddOptions(options);
        resolutionDropdown.RefreshShownValue();
    }

    void Start(){
        // Awake has already filled the list, and with no saved value the last entry is picked.
        resolutionDropdown.value = PlayerPrefs.GetInt("Resolution", resolutions.Length-1) ;
        qualityDropdown.value = PlayerPrefs.GetInt("Quality", 1);
        fullscreenToggle.isOn = (PlayerPrefs.GetInt("Fullscreen", 0) == 0) ? false : true;
        deviceDropdown.value = PlayerPrefs.GetInt("Device", 0);
        musicSlider.value = PlayerPrefs.GetFloat("Music", -40f);
        soundSlider.value = PlayerPrefs.GetFloat("Sound", -40f);
    }
}
