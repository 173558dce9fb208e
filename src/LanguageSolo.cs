using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LanguageSolo : MonoBehaviour
{
    public Text R;
    public Text Q1;
    public Text Q2;

    /// <summary>
    /// These are static so the result messages can be read elsewhere; they stay null until Start
    /// runs.
    /// </summary>
    public static string W;
    public static string D;

    // We set the language texts when the ObjGameManager is activated
    void Start()
    {
        SetLanguage(PlayerPrefs.GetInt("Language", 0));
    }

    private void SetLanguage(int l)
    {
        //We sets the file where the language varibales are defined
        Dictionary<string, string>[] Translation = LanguageData.SoloLanguage();
        
        //We get reference with my text variable and set it with the corresponding text to language correspondig
        R.text = Translation[l]["R"];
        // Both quit buttons share the "Q" string.
        Q1.text = Translation[l]["Q"];
        Q2.text = Translation[l]["Q"];
        W = Translation[l]["W"];
        D = Translation[l]["D"];
    }

}
