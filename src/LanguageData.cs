/*
 * Supplies the UI strings for each screen as an array of dictionaries, one per language, indexed
 * by the same integer that LanguageMenu saves as the Language PlayerPrefs entry: index 0 is
 * English and index 1 is French. The menu, solo and multiplayer scripts each call their method
 * when setting texts and look up short keys. Every call builds fresh dictionaries, so nothing is
 * cached or shared between callers. Both languages must define the same keys, because looking up a
 * key missing from the chosen language throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public static class LanguageData
{
    /// <summary>
    /// Returns the menu strings, which LanguageMenu reads both for labels and for dropdown options:
    /// G1 to G3 and D1 to D4 are added in the order the graphics and device dropdowns list them,
    /// and the difficulty dropdown reuses G2 as its middle option.
    /// </summary>
    public static Dictionary<string, string>[] MenuLanguage()
    {
        // Array = All Language Available
        Dictionary<string, string>[] Translation = new Dictionary<string, string>[2];

        #region TranslationEnglish
        // The array length of 2 fixes how many languages exist; adding one means enlarging it and
        // filling a new dictionary with every key used below, or callers indexing with the new
        // value will fail.
        Translation[0] = new Dictionary<string, string>();

        //MenuUi
        Translation[0].Add("B", "BACK");
        // Add throws ArgumentException on a duplicate key, so each key may appear only once per
        // language; keys are case-sensitive.
        Translation[0].Add("T1", "Select your GameMode");
        Translation[0].Add("T2", "Select your Bobby");
        Translation[0].Add("S", "SINGLEPLAYER");
        Translation[0].Add("M", "MULTIPLAYER");
        Translation[0].Add("P", "PLAY");
        Translation[0].Add("O1", "SETTINGS");
        Translation[0].Add("O2", "Settings");
        Translation[0].Add("Q", "QUIT");
        Translation[0].Add("F", "FULLSCREEN");
        Translation[0].Add("G", "GRAPHICS");
        Translation[0].Add("G1", "Low");
        Translation[0].Add("G2", "Medium");
        Translation[0].Add("G3", "High");
        Translation[0].Add("L", "LANGUAGE");
        Translation[0].Add("D", "DEVICE");
        Translation[0].Add("D1", "Keyboard");
        Translation[0].Add("D2", "PS4 Controller");
        Translation[0].Add("D3", "PS3 Controller");
        Translation[0].Add("D4", "XboxOne Controller");
        Translation[0].Add("FO", "FORWARD");
        Translation[0].Add("BA", "BACKWARD");
        Translation[0].Add("LE", "LEFT");
        Translation[0].Add("RI", "RIGHT");
        Translation[0].Add("J", "JUMP");
        Translation[0].Add("T","GIVE A NAME TO YOUR TEAM");
        Translation[0].Add("I", "Input Team name...");
        Translation[0].Add("C", "CONFIRM");
        // LanguageMenu reads DE and SO into its C1 and C2 text fields, so key names need not match
        // field names.
        Translation[0].Add("DE", "Developpers");
        Translation[0].Add("SO", "Sound Designers");
        Translation[0].Add("V1", "MUSIC");
        Translation[0].Add("V2", "SOUND");
        Translation[0].Add("AI", "DIFFICULTY");
        Translation[0].Add("AI1", "Easy");
        Translation[0].Add("AI2", "Hard");
        #endregion

        #region TranslationFrench
        // The French dictionary must mirror the English keys one for one; a key present only in
        // English fails only when French is selected.
        Translation[1] = new Dictionary<string, string>();

        // MenuUi French
        Translation[1].Add("B", "RETOUR");
        Translation[1].Add("T1", "Choisis ton Mode de Jeu");
        Translation[1].Add("T2", "Choisis ton Bobby");
        Translation[1].Add("S", "SOLO");
        Translation[1].Add("M", "MULTIJOUEUR");
        Translation[1].Add("P", "JOUER");
        Translation[1].Add("O1", "OPTIONS");
        Translation[1].Add("O2", "Options");
        Translation[1].Add("Q", "QUITTER");
        Translation[1].Add("F", "PLEIN ECRAN");
        Translation[1].Add("G", "GRAPHISMES");
        Translation[1].Add("G1", "Bas");
        Translation[1].Add("G2", "Moyen");
        Translation[1].Add("G3", "Élevés");
        Translation[1].Add("L", "LANGUE");
        Translation[1].Add("D", "APPAREIL");
        Translation[1].Add("D1", "Clavier");
        Translation[1].Add("D2", "Manette PS4");
        Translation[1].Add("D3", "Manette PS3");
        Translation[1].Add("D4", "Manette XboxOne");
        Translation[1].Add("FO", "AVANCER");
        Translation[1].Add("BA", "RECULER");
        Translation[1].Add("LE", "GAUCHE");
        Translation[1].Add("RI", "DROITE");
        Translation[1].Add("J", "SAUTER");
        Translation[1].Add("T", "DONNE UN NOM A TON EQUIPE");
        Translation[1].Add("I", "Entre un nom d'Equipe...");
        Translation[1].Add("C", "CONFIRMER");
        Translation[1].Add("DE", "Developpeurs");
        Translation[1].Add("SO", "Concepteurs des Sons");
        Translation[1].Add("V1", "MUSIQUE");
        Translation[1].Add("V2", "SONS");
        Translation[1].Add("AI", "DIFFICULTÉ");
        Translation[1].Add("AI1", "Facile");
        Translation[1].Add("AI2", "Difficile");
        #endregion

        return Translation;
    }

    /// <summary>
    /// Returns the solo game strings; W begins with a space, and LanguageSolo keeps W and D in
    /// static fields instead of showing them directly.
    /// </summary>
    public static Dictionary<string, string>[] SoloLanguage()
    {
        Dictionary<string, string>[] Translation = new Dictionary<string, string>[2];

        #region TranslationEnglish
        Translation[0] = new Dictionary<string, string>();

        Translation[0].Add("R", "RESUME");
        Translation[0].Add("Q", "QUIT");
        Translation[0].Add("W", " has won the game!");
        Translation[0].Add("D", "Draw!");
        #endregion

        #region TranslationFrench
        Translation[1] = new Dictionary<string, string>();

        Translation[1].Add("R", "CONTINUER");
        Translation[1].Add("Q", "QUITTER");
        Translation[1].Add("W", " a gagné la partie !");
        Translation[1].Add("D", "Egalité !");
        #endregion

        return Translation;
    }

    /// <summary>
    /// Returns the multiplayer lobby strings. Keys are case-sensitive, so pairs such as CO and Co,
    /// CA and Ca, and Cl and CL are separate entries with different text: CO is the CONNECTING...
    /// button label, while Co is Connecting.
    /// </summary>
    public static Dictionary<string, string>[] MultiLanguage()
    {
        Dictionary<string, string>[] Translation = new Dictionary<string, string>[2];

        #region TranslationEnglish
        Translation[0] = new Dictionary<string, string>();

        Translation[0].Add("L", "Lobby");
        Translation[0].Add("B", "BACK");
        Translation[0].Add("S", "Status");
        Translation[0].Add("S1", "Hosting");
        Translation[0].Add("H", "Host");
        // H1 feeds both the H1 label and the static H2 string in LanguageMulti.
        Translation[0].Add("H1", "localhost");
        Translation[0].Add("M", "MATCHMAKER");
        Translation[0].Add("C", "CREATE A ROOM");
        Translation[0].Add("I", "Input name...");
        Translation[0].Add("C1", "CREATE");
        Translation[0].Add("F", "FIND A ROOM");
        Translation[0].Add("LI", "LIST SERVERS");
        Translation[0].Add("MA", "MANUAL CONNECTION");
        Translation[0].Add("P", "PLAY AND HOST");
        Translation[0].Add("J", "JOIN A ROOM");
        Translation[0].Add("J1", "JOIN");
        Translation[0].Add("SE", "SERVER NAME");
        Translation[0].Add("SL", "SLOTS");
        Translation[0].Add("N", "NO SERVERS FOUND");
        Translation[0].Add("PR", "PREVIOUS");
        Translation[0].Add("NE", "NEXT");
        Translation[0].Add("CO", "CONNECTING...");
        Translation[0].Add("CA", "CANCEL");
        // Lobby related
        Translation[0].Add("Co", "Connecting");
        Translation[0].Add("MH", "Matchmaker Host");
        Translation[0].Add("O", "Offline");
        Translation[0].Add("No", "None");
        Translation[0].Add("Ca", "Cancel");
        Translation[0].Add("K", "Kicked by Server");
        Translation[0].Add("Cl", "Close");
        Translation[0].Add("CL", "Client");
        // CE ends with a colon and a space and MS with a trailing space, which leaves room for
        // text placed after them.
        Translation[0].Add("CE", "Client error : ");
        Translation[0].Add("Pl", "Player");
        Translation[0].Add("R", "READY");
        Translation[0].Add("MS", "Match Starting in ");
        #endregion

        #region TranslationFrench
        // Every key above must reappear here, including the case-distinct pairs, or French lookups
        // fail in LanguageMulti.SetLanguage.
        Translation[1] = new Dictionary<string, string>();

        Translation[1].Add("L", "Salon");
        Translation[1].Add("B", "RETOUR");
        Translation[1].Add("S", "Statut");
        Translation[1].Add("S1", "Hébergement");
        Translation[1].Add("H", "Hôte");
        Translation[1].Add("H1", "hôte local");
        Translation[1].Add("M", "CRÉATEUR DE PARTIES");
        Translation[1].Add("C", "CRÉER UN PARTIE");
        Translation[1].Add("I", "Entre un nom...");
        Translation[1].Add("C1", "CRÉER");
        Translation[1].Add("F", "TROUVER UNE PARTIE");
        Translation[1].Add("LI", "LISTE DES SERVEURS");
        Translation[1].Add("MA", "CONNEXION MANUELLE");
        Translation[1].Add("P", "JOUER ET HÉBERGER");
        Translation[1].Add("J", "REJOINDRE UNE PARTIE");
        Translation[1].Add("J1", "REJOINDRE");
        Translation[1].Add("SE", "NOM DU SERVEUR");
        Translation[1].Add("SL", "PLACES");
        Translation[1].Add("N", "AUCUN SERVEUR TROUVÉ");
        Translation[1].Add("PR", "PRECÉDENT");
        Translation[1].Add("NE", "SUIVANT");
        Translation[1].Add("CO", "CONNEXION...");
        Translation[1].Add("CA", "ANNULER");
        // Lobby related
        Translation[1].Add("Co", "Connexion");
        Translation[1].Add("MH", "Hôte de création de partie");
        Translation[1].Add("O", "Hors-ligne");
        Translation[1].Add("No", "Aucun");
        Translation[1].Add("Ca", "Annuler");
        Translation[1].Add("K", "Kické par le serveur");
        Translation[1].Add("Cl", "Fermer");
        Translation[1].Add("CL", "Client");
        Translation[1].Add("CE", "Erreur de client : ");
        Translation[1].Add("Pl", "JOUEUR");
        Translation[1].Add("R", "PRÊT");
        Translation[1].Add("MS", "La Partie Commence dans ");
        #endregion

        return Translation;
    }
}
