/*
 * Holds the game's current control bindings in static fields, so any script can read them without
 * a reference to this component. Start fills them from PlayerPrefs and falls back to a default for
 * each key that was never saved. The three Set...Controls methods overwrite only the joystick
 * bindings and the three name strings, and they save each value under the same PlayerPrefs key
 * that Start reads. InputManagerKey updates the keyboard fields and their PlayerPrefs keys one at
 * a time.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Until Start runs, every KeyCode field is KeyCode.None (the enum's zero value) and every
    /// string field is null.
    /// </summary>
    public static KeyCode jumpkey;
    public static KeyCode forward;
    public static KeyCode backward;
    public static KeyCode left;
    public static KeyCode right;
    public static KeyCode specialkey;
    public static KeyCode dance1key;
    public static KeyCode dance2key;
    public static KeyCode dance3key;
    public static KeyCode jumpjoy;
    public static KeyCode shoot;
    public static KeyCode pass;
    public static KeyCode specialjoy;
    public static KeyCode pause;
    /// <summary>
    /// These three strings hold names rather than key codes, and each controller layout supplies
    /// its own set, such as the names ending in PS4 or Xbox.
    /// </summary>
    public static string horizontalarrow;
    public static string verticalarrow;
    public static string horizontalright;

    void Start()
    {
        //At the start we load the keyboards and joysticks settings
        jumpkey = (KeyCode)PlayerPrefs.GetInt("jumpKey", (int)KeyCode.Space);
        // Each stored int is cast straight back to KeyCode, so a binding saved as (int)KeyCode.Q
        // reads back as Q; a missing key yields the default given as the second argument.
        forward = (KeyCode)PlayerPrefs.GetInt("forwardKey", (int)KeyCode.W);
        backward = (KeyCode)PlayerPrefs.GetInt("backwardKey", (int)KeyCode.S);
        left = (KeyCode)PlayerPrefs.GetInt("leftKey", (int)KeyCode.A);
        right = (KeyCode)PlayerPrefs.GetInt("rightKey", (int)KeyCode.D);
        specialkey = (KeyCode)PlayerPrefs.GetInt("specialKey", (int)KeyCode.E);
        dance1key = (KeyCode)PlayerPrefs.GetInt("dance1Key", (int)KeyCode.Alpha1);
        dance2key = (KeyCode)PlayerPrefs.GetInt("dance2Key", (int)KeyCode.Alpha2);
        dance3key = (KeyCode)PlayerPrefs.GetInt("dance3Key", (int)KeyCode.Alpha3);
        jumpjoy = (KeyCode)PlayerPrefs.GetInt("jumpJoy", (int)KeyCode.JoystickButton0);
        specialjoy = (KeyCode)PlayerPrefs.GetInt("specialJoy", (int)KeyCode.JoystickButton3);
        // The PlayerPrefs key names differ from the field names (shoot is saved as shootJoy, pass
        // as passJoy), so any code that writes these settings must use the key strings exactly as
        // written here.
        shoot = (KeyCode)PlayerPrefs.GetInt("shootJoy", (int)KeyCode.JoystickButton2);
        pass = (KeyCode)PlayerPrefs.GetInt("passJoy", (int)KeyCode.JoystickButton1);
        pause = (KeyCode)PlayerPrefs.GetInt("pause", (int)KeyCode.JoystickButton8);
        verticalarrow = PlayerPrefs.GetString("verticalArrow", "VerticalArrowPS4");
        horizontalarrow = PlayerPrefs.GetString("horizontalArrow", "HorizontalArrowPS4");
        horizontalright = PlayerPrefs.GetString("horizontalJoyRight", "HorizontalJoyRightPS4");
    }

    //There are different types of joysticks each having different buttons
    //This function is called when the user clicks on the change control settings
    public static void SetPS4Controls()
    {
        // Only joystick bindings change here; the keyboard fields keep whatever Start or
        // InputManagerKey gave them. The static fields are set first so the new layout takes
        // effect at once, and are then saved so the next Start loads them.
        jumpjoy = KeyCode.JoystickButton0;
        specialjoy = KeyCode.JoystickButton3;
        shoot = KeyCode.JoystickButton2;
        pass = KeyCode.JoystickButton1;
        pause = KeyCode.JoystickButton8;
        verticalarrow = "VerticalArrowPS4";
        horizontalarrow = "HorizontalArrowPS4";
        horizontalright = "HorizontalJoyRightPS4";
        PlayerPrefs.SetInt("jumpJoy", (int)jumpjoy);
        PlayerPrefs.SetInt("specialJoy", (int)specialjoy);
        PlayerPrefs.SetInt("shootJoy", (int)shoot);
        PlayerPrefs.SetInt("passJoy", (int)pass);
        PlayerPrefs.SetInt("pause", (int)pause);
        PlayerPrefs.SetString("verticalArrow", verticalarrow);
        PlayerPrefs.SetString("horizontalArrow", horizontalarrow);
        PlayerPrefs.SetString("horizontalJoyRight", horizontalright);
    }

    public static void SetPS3Controls()
    {
        jumpjoy = KeyCode.JoystickButton0;
        specialjoy = KeyCode.JoystickButton3;
        shoot = KeyCode.JoystickButton2;
        pass = KeyCode.JoystickButton1;
        pause = KeyCode.JoystickButton8;
        verticalarrow = "VerticalArrowPS4";
        horizontalarrow = "HorizontalArrowPS4";
        horizontalright = "HorizontalJoyRightPS4";
        PlayerPrefs.SetInt("jumpJoy", (int)jumpjoy);
        PlayerPrefs.SetInt("specialJoy", (int)specialjoy);
        PlayerPrefs.SetInt("shootJoy", (int)shoot);
        PlayerPrefs.SetInt("passJoy", (int)pass);
        PlayerPrefs.SetInt("pause", (int)pause);
        PlayerPrefs.SetString("verticalArrow", verticalarrow);
        PlayerPrefs.SetString("horizontalArrow", horizontalarrow);
        PlayerPrefs.SetString("horizontalJoyRight", horizontalright);
    }

    public static void SetXboxOneControls()
    {
        // The Xbox layout swaps jump and shoot compared with the PS4 layout (jump on button 2,
        // shoot on button 0) and moves pause to button 6.
        jumpjoy = KeyCode.JoystickButton2;
        specialjoy = KeyCode.JoystickButton3;
        shoot = KeyCode.JoystickButton0;
        pass = KeyCode.JoystickButton1;
        pause = KeyCode.JoystickButton6;
        verticalarrow = "VerticalArrowXbox";
        horizontalarrow = "HorizontalArrowXbox";
        horizontalright = "HorizontalJoyRightXbox";
        PlayerPrefs.SetInt("jumpJoy", (int)jumpjoy);
        PlayerPrefs.SetInt("specialJoy", (int)specialjoy);
        PlayerPrefs.SetInt("shootJoy", (int)shoot);
        PlayerPrefs.SetInt("passJoy", (int)pass);
        PlayerPrefs.SetInt("pause", (int)pause);
        PlayerPrefs.SetString("verticalArrow", verticalarrow);
        PlayerPrefs.SetString("horizontalArrow", horizontalarrow);
        PlayerPrefs.SetString("horizontalJoyRight", horizontalright);
    }
}
