using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rebinds keyboard controls: a button passes its label through SendText, then StartAssignment
/// waits for the next key press, applies it and saves it.
/// </summary>
public class InputManagerKey : MonoBehaviour
{
    private Event keyEvent;
    private Text buttonText;
    private KeyCode newKey;
    private bool waitingForKey;

    public Text forwardText;
    public Text backwardText;
    public Text leftText;
    public Text rightText;
    public Text jumpText;
    public Text specialText;
    public Text dance1Text;
    public Text dance2Text;
    public Text dance3Text;

    /// <summary>
    /// Reads the statics loaded in InputManager.Start; if that has not run yet, every one is still
    /// KeyCode.None.
    /// </summary>
    void Start()
    {
        //We set that the player isn't setting any key for the moment
        waitingForKey = false;
        //We set each text of the keyboard controls to the appropriate name
        forwardText.text = InputManager.forward.ToString();
        backwardText.text = InputManager.backward.ToString();
        leftText.text = InputManager.left.ToString();
        rightText.text = InputManager.right.ToString();
        jumpText.text = InputManager.jumpkey.ToString();
        specialText.text = InputManager.specialkey.ToString();
        dance1Text.text = InputManager.dance1key.ToString();
        dance2Text.text = InputManager.dance2key.ToString();
        dance3Text.text = InputManager.dance3key.ToString();
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame. The key is taken only while waitingForKey is set,
        // and clearing it stops later presses from replacing the chosen key.
        keyEvent = Event.current;
        if (keyEvent.isKey && waitingForKey)// if the user types a key and he asked to set one...
        {
            newKey = keyEvent.keyCode; //We set that the new key is the key typed by the user
            waitingForKey = false; // we set that the player isn't setting any key for the moment
        }
    }

    //When the user wan't to set a key or a joystick button
    public void StartAssignment(string keyName)
    {
        // New requests are ignored while one is pending, so only one coroutine waits at a time.
        if (!waitingForKey)
            StartCoroutine(AssignKey(keyName));
    }

    public void SendText(Text text)
    {
        buttonText = text;
    }

    //This coroutine waits until OnGUI has taken a typed key before doing anything
    IEnumerator WaitForKey()
    {
        while (waitingForKey)
            yield return null;
    }

    /// <summary>
    /// The result goes into the label last passed to SendText, so SendText must be called before
    /// the key arrives.
    /// </summary>
    public IEnumerator AssignKey(string keyName)
    {
        //We set that a key type is going to be set
        waitingForKey = true;

        //We wait until the user types a key
        yield return WaitForKey();
        //We set the appropriate new key wanted
        switch (keyName)
        {
            // Pref names must match those read in InputManager.Start. An unknown keyName changes
            // no binding but still updates the label.
            case "forward":
                InputManager.forward = newKey;
                PlayerPrefs.SetInt("forwardKey", (int)newKey);
                break;
            case "backward":
                InputManager.backward = newKey;
                PlayerPrefs.SetInt("backwardKey", (int)newKey);
                break;
            case "left":
                InputManager.left = newKey;
                PlayerPrefs.SetInt("leftKey", (int)newKey);
                break;
            case "right":
                InputManager.right = newKey;
                PlayerPrefs.SetInt("rightKey", (int)newKey);
                break;
            case "jump":
                InputManager.jumpkey = newKey;
                PlayerPrefs.SetInt("jumpKey", (int)newKey);
                break;
            case "special":
                InputManager.specialkey = newKey;
                PlayerPrefs.SetInt("specialKey", (int)newKey);
                break;
            case "dance1":
                InputManager.dance1key = newKey;
                PlayerPrefs.SetInt("dance1Key", (int)newKey);
                break;
            case "dance2":
                InputManager.dance2key = newKey;
                PlayerPrefs.SetInt("dance2Key", (int)newKey);
                break;
            case "dance3":
                InputManager.dance3key = newKey;
                PlayerPrefs.SetInt("dance3Key", (int)newKey);
                break;
        }

        //We output the name of the key the player has chosen
        buttonText.text = newKey.ToString();
        yield return null;
    }

}
