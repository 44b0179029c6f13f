/*
 * Lets the player type the last part of the host's address on the touch keyboard, mirrors it on
 * several text meshes and connects using the prefix that Invite found on the same object.
 * SetAdress opens the keyboard, and Update polls until typing is done; the connect button is then
 * shown only for a non-empty entry other than the example text. Connection failures and an earlier
 * disconnect appear through a timed hint.
 */
using UnityEngine;

public class Connect : MonoBehaviour {

    #region NON INT & BOOLS
    private TouchScreenKeyboard mKeyboard;

    public string address;
    private string addressExample = "ex. 0.123";
    private string discExample = "Other player disconnected.";
    private string connectingExample = "Connecting, please wait.";

    private Invite invite;

    public GameObject errorHint;
    public TextMesh errorText;
    public GameObject connectButton;

    public TextMesh[] adressText = new TextMesh[5];

    private bool isSettingAdress = false;
    #endregion

    private void Start()
    {
        invite = GetComponent<Invite>();

        // Invite stores a nonzero flag before reloading the scene when the peer left; it is shown
        // once here and then cleared.
        if (PlayerPrefs.GetInt(MainPrefs.PREFS_PLAYER_DISCONNECTED) != 0)
        {
            ShowNetworkHint(discExample);
            PlayerPrefs.SetInt(MainPrefs.PREFS_PLAYER_DISCONNECTED, 0);
        }
    }

    public void SetAdress ()
    {
        mKeyboard = TouchScreenKeyboard.Open(address, TouchScreenKeyboardType.Default, false, false, false, false);
        isSettingAdress = true;
    }

    private void Update()
    {
        // The isSettingAdress flag stops a finished keyboard from being read again on every later
        // frame.
        if ((mKeyboard != null) && isSettingAdress && mKeyboard.done)
        {
            address = mKeyboard.text;

            if (mKeyboard.text.Equals(string.Empty))
            {
                address = addressExample;
            }

            UpdateAdressInfo();
            CheckForConnectableIp();
            isSettingAdress = false;
        }
    }

    private void CheckForConnectableIp()
    {
        if (!address.Equals(addressExample) && !address.Equals(string.Empty))
        {
            connectButton.SetActive(true);
        }
        else
        {
            connectButton.SetActive(false);
        }
    }

    private void UpdateAdressInfo()
    {
        for (int i = 0; i < adressText.Length; i++)
        {
            adressText[i].text = address;
        }
    }

    public void ConnectToServer ()
    {
        Network.Connect(invite.currentIPPerfix + address, MainPrefs.BABY_DEFAULT_PORT);
        invite.inviteButton.SetActive(false);
        ShowNetworkHint(connectingExample);
    }

    private void OnFailedToConnect(NetworkConnectionError error)
    {
        ShowNetworkHint(error.ToString());
        invite.inviteButton.SetActive(true);
    }

    private void ShowNetworkHint (string hintText)
    {
        // Resetting first gives each new hint its full display time, even if an older one is still
        // visible.
        errorHint.GetComponent<NetworkHint>().ResetTime();
        errorHint.SetActive(true);
        errorText.text = hintText;
    }
}
