/*
 * Checks whether this device's address starts with one of the two prefixes below; if so, it starts
 * a server and shows the rest of the address for the other player to type into Connect. When a
 * peer joins, each side sends its saved hair, eyes, skin colour and name in a buffered RPC, so
 * both screens style the host and guest babies, and the network babies replace the single-player
 * ones. A disconnect, or the disconnect button, goes through SetPlayersOffline and
 * DisconnectPlayers, which store a flag for Connect and reload the scene.
 */
using UnityEngine;

public class Invite : MonoBehaviour
{

    #region NON INT & BOOLS
    private readonly string defaultIP1 = "192.168.";
    private readonly string defaultIP2 = "10.0.";

    private string currentIPCode = string.Empty;
    public string currentIPPerfix;

    public GameObject inviteButton;

    private NetworkView nView;
    public Shoping shop;
    private Main main;

    public TextMesh[] privateAdress = new TextMesh[5];

    public GameObject[] babyHost = new GameObject[2];
    public GameObject[] babyGuest = new GameObject[2];
    public GameObject[] babyMain = new GameObject[2];

    public GameObject[] partsbabyHost = new GameObject[4];
    public GameObject[] partsbabyGuest = new GameObject[4];
    public TextMesh hostBabyName;
    public TextMesh guestBabyName;

    private bool connectionEstablished = false;
    #endregion

    private void Start()
    {
        main = GetComponent<Main>();
        inviteButton = GameObject.Find(MainPrefs.BUTTON_INVITATION);
        inviteButton.SetActive(false);

        nView = GetComponent<NetworkView>();
        CheckForLocalNetwork();
    }

    private void CheckForLocalNetwork()
    {
        string ip = Network.player.ipAddress;

        if (ip.StartsWith(defaultIP1))
        {
            inviteButton.SetActive(true);
            // currentIPCode is everything after the prefix, and it is the text the other player
            // types in Connect.
            currentIPCode = ip.Substring(defaultIP1.Length);
            currentIPPerfix = defaultIP1;
            StartServer(currentIPCode);
        }

        if (ip.StartsWith(defaultIP2))
        {
            inviteButton.SetActive(true);
            currentIPCode = ip.Substring(defaultIP2.Length);
            currentIPPerfix = defaultIP2;
            StartServer(currentIPCode);
        }
    }

    private void StartServer(string code)
    {
        for (int i = 0; i < privateAdress.Length; i++)
        {
            privateAdress[i].text = code;
        }

        // NAT punch-through is requested only when the device has no public address.
        bool usenat = !Network.HavePublicAddress();
        Network.InitializeServer(MainPrefs.BABY_MAX_PLAYERS, MainPrefs.BABY_DEFAULT_PORT, usenat);
    }

    private void OnPlayerConnected()
    {
        // Runs on the server when a client joins; AllBuffered makes the network babies appear both
        // here and on the joining client.
        nView.RPC("SetOnlinePlayers", RPCMode.AllBuffered);
        SetCurrentBabyStyle("SetNetworkHostBabyStyle");
    }

    private void OnConnectedToServer()
    {
        // The server sends the host style and the client sends the guest style, so each side's own
        // look reaches both screens.
        SetCurrentBabyStyle("SetNetworkGuestBabyStyle");
    }

    private void OnDisconnectedFromServer()
    {
        if (connectionEstablished)
        {
            // The peer is gone, so the call below runs here alone: this side is the one to tell.
            PlayerPrefs.SetInt(MainPrefs.PREFS_PLAYER_DISCONNECTED, 1);
            SetPlayersOffline();
        }
    }

    private void OnPlayerDisconnected()
    {
        if (connectionEstablished)
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_PLAYER_DISCONNECTED, 1);
            SetPlayersOffline();
        }
    }

    private void SetCurrentBabyStyle (string baby)
    {
        // Only after this is set do the disconnect handlers store the flag and reload; a
        // disconnect before any peer joined does neither.
        connectionEstablished = true;

        int hair = PlayerPrefs.GetInt(MainPrefs.PREFS_HAIR);
        int eyes = PlayerPrefs.GetInt(MainPrefs.PREFS_EYES);
        // The skin colour travels as a Vector3 of its red, green and blue parts; new Color(r, g,
        // b) on the receiving side restores alpha as 1.
        Color skin = MainPrefs.SKINS_COLOR[PlayerPrefs.GetInt(MainPrefs.PREFS_SKIN)];

        nView.RPC(baby, RPCMode.AllBuffered, eyes, hair, new Vector3(skin.r, skin.g, skin.b), main.babyName);
    }

    private static bool IsValidIndex(System.Collections.ICollection items, int index)
    {
        // A null list, or a negative or too-large index, makes the caller skip that texture
        // instead of indexing out of range.
        return items != null && index >= 0 && index < items.Count;
    }

    [RPC]
    private void SetNetworkHostBabyStyle(int eyes, int hair, Vector3 skin, string mName)
    {
        // Parts are ordered hair, skin, left eye and right eye; a bad hair or eyes index skips
        // only that texture, while skin and name are still set.
        if (IsValidIndex(shop.hair, hair))
        {
            partsbabyHost[0].GetComponent<Renderer>().material.mainTexture = shop.hair[hair];
        }
        partsbabyHost[1].GetComponent<Renderer>().material.color = new Color(skin.x, skin.y, skin.z);
        if (IsValidIndex(shop.eyes, eyes))
        {
            partsbabyHost[2].GetComponent<Renderer>().material.mainTexture = shop.eyes[eyes];
            partsbabyHost[3].GetComponent<Renderer>().material.mainTexture = shop.eyes[eyes];
        }
        hostBabyName.text = mName;
    }

    [RPC]
    private void SetNetworkGuestBabyStyle(int eyes, int hair, Vector3 skin, string mName)
    {
        if (IsValidIndex(shop.hair, hair))
        {
            partsbabyGuest[0].GetComponent<Renderer>().material.mainTexture = shop.hair[hair];
        }
        partsbabyGuest[1].GetComponent<Renderer>().material.color = new Color(skin.x, skin.y, skin.z);
        if (IsValidIndex(shop.eyes, eyes))
        {
            partsbabyGuest[2].GetComponent<Renderer>().material.mainTexture = shop.eyes[eyes];
            partsbabyGuest[3].GetComponent<Renderer>().material.mainTexture = shop.eyes[eyes];
        }
        guestBabyName.text = mName;
    }

    [RPC]
    private void SetOnlinePlayers()
    {
        // The loop runs over the length of babyMain, so babyHost and babyGuest need at least as
        // many entries.
        for (int i = 0; i < babyMain.Length; i++)
        {
            babyMain[i].SetActive(false);
            babyHost[i].SetActive(true);
            babyGuest[i].SetActive(true);
        }
    }

    public void SetPlayersOffline ()
    {
        connectionEstablished = false;
        // Network.isServer is read on the sender and passed as an argument, so each receiver
        // compares the sender's role with its own.
        nView.RPC("DisconnectPlayers", RPCMode.AllBuffered, Network.isServer);
    }

    [RPC]
    private void DisconnectPlayers (bool isServer)
    {
        //If we are server, we don't need to save backup player pref about network disconnection.
        if (isServer)
        {
            //But if someone is connected in this exact moment we will save pref.
            if (Network.isClient)
            {
                // Reached on a client receiving the server's call, while the server's own copy
                // fails Network.isClient; so the flag is kept only by the peer that did not start
                // the disconnect.
                PlayerPrefs.SetInt(MainPrefs.PREFS_PLAYER_DISCONNECTED, 1);
            }
        }
        else //If we are not server, we will save the backup player pref to display box info when we are disconnected.
        {
            if (Network.isServer)
            {
                // The same rule in reverse: a client started the disconnect, and only the server
                // receiving it keeps the flag.
                PlayerPrefs.SetInt(MainPrefs.PREFS_PLAYER_DISCONNECTED, 1);
            }
        }

        //Save prefs & restart game..
        PlayerPrefs.Save();
        // Networking is shut down (its buffered calls go with it), so the reloaded scene's Start
        // sets it up afresh.
        Network.Disconnect();
        // Reloading the level reruns Connect.Start, which shows the stored flag as the
        // other-player-disconnected hint.
        Application.LoadLevel(Application.loadedLevel);
    }
}
