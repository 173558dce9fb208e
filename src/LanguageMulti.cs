/*
 * Localizes the multiplayer lobby screen. Start reads the saved Language index, and SetLanguage
 * copies strings from LanguageData.MultiLanguage into the assigned Text fields and into static
 * strings. The statics hold the last chosen language so code without a reference to this component
 * can read them; they stay null until Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LanguageMulti : MonoBehaviour
{
    public TMP_Text L;
    public Text B1;
    public Text B2;
    public Text S;
    public Text S1;
    public Text H;
    public Text H1;
    public Text M;
    public Text CR;
    public Text I;
    public Text C;
    public Text F;
    public Text LS;
    public Text MA;
    public Text PH;
    public Text JR;
    public Text J;
    public Text SN;
    public Text SL;
    public Text NO;
    public Text PR;
    public Text NE;
    public Text CO1;
    public Text CA;
    public Text CO2;

    // All Players text
    public static string Co;
    public static string MH;
    public static string O;
    public static string No;
    public static string Ca;
    public static string K;
    public static string Cl;
    public static string CL;
    public static string CE;
    public static string P;
    public static string R;
    public static string MS;
    public static string H2;
    public static string J1;

    //We set the language of the Script in order to play with variables
    void Start()
    {
        // Defaults to 0 (English) when no language was saved; a value outside 0 to 1 would throw
        // IndexOutOfRangeException in SetLanguage.
        SetLanguage(PlayerPrefs.GetInt("Language", 0));
    }

    private void SetLanguage(int l)
    {
        // To storage each language variables
        Dictionary<string, string>[] Translation = LanguageData.MultiLanguage();

        // We set our texts variable to the corresponding language 
        L.text = Translation[l]["L"];
        // Several fields read a key with a different name (CR uses C, C uses C1, PH uses P, LS
        // uses LI), and both back buttons share B. Every Text field must be assigned in the scene,
        // or its assignment throws NullReferenceException.
        B1.text = Translation[l]["B"];
        B2.text = Translation[l]["B"];
        S.text = Translation[l]["S"];
        S1.text = Translation[l]["S1"];
        H.text = Translation[l]["H"];
        H1.text = Translation[l]["H1"];
        M.text = Translation[l]["M"];
        CR.text = Translation[l]["C"];
        I.text = Translation[l]["I"];
        C.text = Translation[l]["C1"];
        F.text = Translation[l]["F"];
        LS.text = Translation[l]["LI"];
        MA.text = Translation[l]["MA"];
        PH.text = Translation[l]["P"];
        JR.text = Translation[l]["J"];
        J.text = Translation[l]["J1"];
        SN.text = Translation[l]["SE"];
        SL.text = Translation[l]["SL"];
        NO.text = Translation[l]["N"];
        PR.text = Translation[l]["PR"];
        NE.text = Translation[l]["NE"];
        CO1.text = Translation[l]["CO"];
        CO2.text = Translation[l]["CO"];
        CA.text = Translation[l]["CA"];

        // We link our my variables text
        Co = Translation[l]["Co"];
        MH = Translation[l]["MH"];
        O = Translation[l]["O"];
        No = Translation[l]["No"];
        Ca = Translation[l]["Ca"];
        K = Translation[l]["K"];
        Cl = Translation[l]["Cl"];
        CL = Translation[l]["CL"];
        CE = Translation[l]["CE"];
        // The static P comes from Pl rather than P, because P in the table is the PLAY AND HOST
        // label.
        P = Translation[l]["Pl"];
        R = Translation[l]["R"];
        MS = Translation[l]["MS"];
        H2 = Translation[l]["H1"];
        J1 = Translation[l]["J1"];
    }

}
