/*
 * Shows a message panel with one button: Display fills both texts, rewires the button and
 * activates the panel, and clicking the button hides it again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Prototype.NetworkLobby
{
    //Panel showing an information message with a single button that closes it.
    public class LobbyInfoPanel : MonoBehaviour
    {
        public Text infoText;
        public Text buttonText;
        public Button singleButton;
        
        public void Display(string info, string buttonInfo, UnityAction buttonClbk)
        {
            infoText.text = info;
            buttonText.text = buttonInfo;

            // Clearing first keeps callbacks from earlier Display calls from firing again on this
            // click.
            singleButton.onClick.RemoveAllListeners();
            if (buttonClbk != null)
            {
                singleButton.onClick.AddListener(buttonClbk);
            }
            singleButton.onClick.AddListener(() => { gameObject.SetActive(false); });
            gameObject.SetActive(true);
        }
    }
}
