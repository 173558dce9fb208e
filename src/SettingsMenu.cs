/*
 * Applies each settings change at once and saves it under the same PlayerPrefs key that
 * SettingsManager reads back, so the keys must match in both files.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer musicMixer;
    public AudioMixer soundMixer;
    public GameObject inputManagerKey;

    public void SetResolution(int resolution){
        Resolution myres = SettingsManager.resolutions[resolution];
        // Keeps the current fullscreen state, and the index must be valid in
        // SettingsManager.resolutions.
        Screen.SetResolution(myres.width, myres.height, Screen.fullScreen);
        PlayerPrefs.SetInt("Resolution", resolution);
    }

    public void SetMusic(float music){
        // The slider value is passed straight to the mixer's exposed volume parameter.
        musicMixer.SetFloat("volume", music);
        PlayerPrefs.SetFloat("Music", music);
    }

    public void SetSound(float sound){
        soundMixer.SetFloat("volume", sound);
        PlayerPrefs.SetFloat("Sound", sound);
    }

    public void SetQuality(int quality){
        QualitySettings.SetQualityLevel(quality);
        PlayerPrefs.SetInt("Quality", quality);
    }    

    public void SetFullscreen(bool isFullscreen){
        Screen.fullScreen = isFullscreen;
        PlayerPrefs.SetInt("Fullscreen", isFullscreen ? 1 : 0);
    }

    public void SetDevice(int device){
        PlayerPrefs.SetInt("Device", device);
        // Device 0 shows the key-binding object and is the only value PauseMenu maps to Escape for
        // pausing. Values 1 and 2 and any other value load preset controller bindings instead.
        if(device == 0){
            inputManagerKey.SetActive(true);
        }else{
            inputManagerKey.SetActive(false);
            if(device == 1){
                InputManager.SetPS4Controls();
            }else if(device == 2){
                InputManager.SetPS3Controls();
            }else{
                InputManager.SetXboxOneControls();
            }
        }
    }
}
