using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

/// <summary>
/// Retranslates the menu texts and rebuilds the option labels of the localized dropdowns.
/// </summary>
public class LanguageMenu : MonoBehaviour
{
    // All Text own MenuUi
    public TMP_Text T1;
    public TMP_Text T2;
    public Text B1;
    public Text B2;
    public Text B3;
    public Text B4;
    public Text S;
    public Text M;
    public Text P;
    public Text O1;
    public TMP_Text O2;
    public Text Q;
    public Text F;
    public Text G;
    public Text L;
    public Text D;
    public Text FO;
    public Text BA;
    public Text LE;
    public Text RI;
    public Text J;
    public Text T;
    public Text I;
    public Text C;
    public TMP_Text C1;
    public TMP_Text C2;
    public Text V1;
    public Text V2;
    public Text AI;

    //References to the differents dropdowns that need a new Translation when changing Language
    public Dropdown graphicsDropdown;
    public Dropdown languageDropdown;
    public Dropdown deviceDropdown;
    public Dropdown difficultyDropdown;

    void Start()
    {
        //We set the language of the Game at the last set language (by default, it is set to english)
        languageDropdown.value = PlayerPrefs.GetInt("Language", 0);
    }


    //This function is called everytime the user change language
    public void Setlanguage(int l)
    {
        // l must be 0 or 1, or the lookup throws. The tables are rebuilt on every call.
        Dictionary<string, string>[] Translation = LanguageData.MenuLanguage();
        //We set the text of each elements to the language chosen
        T1.text = Translation[l]["T1"];
        T2.text = Translation[l]["T2"];
        // One "B" string feeds all four back buttons.
        B1.text = Translation[l]["B"];
        B2.text = Translation[l]["B"];
        B3.text = Translation[l]["B"];
        B4.text = Translation[l]["B"];
        S.text = Translation[l]["S"];
        M.text = Translation[l]["M"];
        P.text = Translation[l]["P"];
        O1.text = Translation[l]["O1"];
        O2.text = Translation[l]["O2"];
        Q.text = Translation[l]["Q"];
        F.text = Translation[l]["F"];
        G.text = Translation[l]["G"];
        L.text = Translation[l]["L"];
        D.text = Translation[l]["D"];
        FO.text = Translation[l]["FO"];
        BA.text = Translation[l]["BA"];
        LE.text = Translation[l]["LE"];
        RI.text = Translation[l]["RI"];
        J.text = Translation[l]["J"];
        T.text = Translation[l]["T"];
        I.text = Translation[l]["I"];
        C.text = Translation[l]["C"];
        // C1 and C2 take the credits keys DE and SO, not C.
        C1.text = Translation[l]["DE"];
        C2.text = Translation[l]["SO"];
        V1.text = Translation[l]["V1"];
        V2.text = Translation[l]["V2"];
        AI.text = Translation[l]["AI"];

        //We create a new List of string for the options of each translated dropdown
        List<string> options = new List<string>();

        //We give it the translation needed for each dropdown that has translated options
        options.Add(Translation[l]["G1"]);
        options.Add(Translation[l]["G2"]);
        options.Add(Translation[l]["G3"]);
        // Each list keeps the same count and order in every language, so a selected index means
        // the same thing after a language change.
        graphicsDropdown.ClearOptions();
        graphicsDropdown.AddOptions(options);
        graphicsDropdown.RefreshShownValue();

        options = new List<string>();

        options.Add(Translation[l]["D1"]);
        options.Add(Translation[l]["D2"]);
        options.Add(Translation[l]["D3"]);
        options.Add(Translation[l]["D4"]);
        deviceDropdown.ClearOptions();
        deviceDropdown.AddOptions(options);
        deviceDropdown.RefreshShownValue();

        options = new List<string>();

        options.Add(Translation[l]["AI1"]);
        options.Add(Translation[l]["G2"]);
        options.Add(Translation[l]["AI2"]);
        difficultyDropdown.ClearOptions();
        difficultyDropdown.AddOptions(options);
        difficultyDropdown.RefreshShownValue();

        //We set the preference of language with the language selected
        PlayerPrefs.SetInt("Language", l);
    }
}
