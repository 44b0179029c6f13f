using UnityEngine;

/// <summary>
/// Drives one baby: taps move it, tapping the baby starts a faster walk mode, and animations are
/// replayed on every peer through buffered RPCs.
/// </summary>
public class BabyMovement : MonoBehaviour {

    public Animation myAnimation;
    private NetworkView nView;
    private NavMeshAgent agent;
    private Main main;

    public GameObject shadow;
    public bool isWalking;
    private float walkTimer;

    private Vector3 shadowUpWalkPos = new Vector3(0f, 0.001f, -0.08f);
    private Vector3 shadowDownWalkPos = new Vector3(0f, 0.001f, 0f);
    private Vector3 shadowUpWalkScale = new Vector3(0.12f, 0.17f, 0.01f);
    private Vector3 shadowDownWalkScale = new Vector3(0.12f, 0.25f, 0.01f);

    private float walkTime = 2.5f;
    private float walkDownSpeed = 0.5f;
    private float walkUpSpeed = 0.2f;

    public CirclePoint clickEffect;
    public GameObject babyObj;

    public AudioClip[] babyClickAudio = new AudioClip[5];
    private AudioSource myAudio;

    private void Start()
    {
        //If baby is guest, check if he's server to avoid any double rendering problems.
        if (gameObject.name.Equals(MainPrefs.GAMEOBJECT_BABY_GUEST))
        {
            // Only the server drives the guest baby, so its script is switched off there to keep
            // both peers from issuing moves for the same baby.
            if (Network.isServer)
            {
                GetComponent<BabyMovement>().enabled = false;
            }
            else
            {
                babyObj.tag = MainPrefs.TAG_NETWORK_BABY;
            }
        }

        //If baby is host, check if he's client to avoid any double rendering problems.
        if (gameObject.name.Equals(MainPrefs.GAMEOBJECT_BABY_HOST))
        {
            // Likewise only the client drives the host baby.
            if (Network.isClient)
            {
                GetComponent<BabyMovement>().enabled = false;
            }
            else
            {
                babyObj.tag = MainPrefs.TAG_NETWORK_BABY;
            }
        }

        //Game pointer & his componentns.
        main = GameObject.Find(MainPrefs.GAMEOBJECT_MAIN).GetComponent<Main>();
        // These lookups come after the enable checks but still run on disabled copies, since Start
        // has already begun.
        myAnimation = GetComponent<Animation>();
        myAudio = GetComponent<AudioSource>();
        nView = GetComponent<NetworkView>();
        agent = GetComponent<NavMeshAgent>();

        //Animation speed for idle particulars.
        myAnimation[MainPrefs.ANIMATION_IDLE + 0].speed = 0.2f;
        // Idle clips 0 and 1 play slower than 2 and 3, which suits the rarer idles picked in
        // Movement.
        myAnimation[MainPrefs.ANIMATION_IDLE + 1].speed = 0.2f;
        myAnimation[MainPrefs.ANIMATION_IDLE + 2].speed = 0.1f;
        myAnimation[MainPrefs.ANIMATION_IDLE + 3].speed = 0.3f;
    }

    /// <summary>
    /// Movement runs before Walking so the walk-mode clips can override the generic movement clip
    /// in the same frame.
    /// </summary>
    private void Update()
    {
        //Touch screen clicking.
        if (Input.GetButtonDown(MainPrefs.BUTTON_TOUCH_SCREEN_CLICK))
        {
            TouchScreenClick();
        }

        Movement();
        Walking();

        //Disconnect & back to connect/invite.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            main.SetDisconnectFormActivity(true);
        }
    }

    private void SwitchShadow(Vector3 newPos, Vector3 newScale)
    {
        shadow.transform.localPosition = newPos;
        shadow.transform.localScale = newScale;
    }

    /// <summary>
    /// Only the x velocity is tested, so motion purely along z counts as standing still.
    /// </summary>
    private void Movement()
    {
        //When we are not moving..
        if (agent.velocity.x == 0f)
        {
            //Check if animation is playing.
            if (!myAnimation.isPlaying)
            {
                // One roll in eight picks idle 0 or 1; the other seven pick idle 2 or 3.
                int rand = Random.Range(0, 8);

                if (rand == 0)
                {
                    rand = Random.Range(0, 2);
                }
                else
                {
                    rand = Random.Range(2, 4);
                }

                PlayAnimation(MainPrefs.ANIMATION_IDLE + rand);
            }
        }
        else //When we are walking.
        {
            //Check if we are not in normal walking mode.
            if (!isWalking)
            {
                // Skipped in walk mode so Walking can pick its own clips.
                PlayAnimation(MainPrefs.ANIMATION_MOVEMENT);
            }
        }
    }

    /// <summary>
    /// Runs on every peer. The guard stops a repeat tap from restarting the start clip and shadow
    /// while already walking.
    /// </summary>
    [RPC]
    private void SetWalking(bool walk)
    {
        //If we are walking, get faster, change shadow & start with walking animations.
        if (walk)
        {
            if (!isWalking)
            {
                agent.speed = walkUpSpeed;
                isWalking = true;
                PlayAnimation(MainPrefs.ANIMATION_WALKING + 0);
                SwitchShadow(shadowUpWalkPos, shadowUpWalkScale);
            }
        }
        else //If we are stopped, get slower, set shadow & play stop animation.
        {
            // Walking clears the timer only when the baby moves again, so it is reset here too.
            walkTimer = 0f;
            isWalking = false;
            agent.speed = walkDownSpeed;
            PlayAnimation(MainPrefs.ANIMATION_WALKING + 3);
            SwitchShadow(shadowDownWalkPos, shadowDownWalkScale);
        }
    }

    /// <summary>
    /// In walk mode, a baby that stays still longer than walkTime (2.5 s) drops back to normal mode
    /// for all peers.
    /// </summary>
    private void Walking()
    {
        if (isWalking)
        {
            //Check if we are still walking.
            if (agent.velocity.x == 0f)
            {
                //If we stop on walking animation -> play stop animation & launch timer.
                if (!myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 0) && !myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 1))
                {
                    PlayAnimation(MainPrefs.ANIMATION_WALKING + 1);
                }

                //Walking timer = after that time we will stop walking mode.
                walkTimer += Time.deltaTime;

                if (walkTimer > walkTime)
                {
                    // Sent every frame until the buffered RPC comes back and clears isWalking
                    // locally, so several stop calls may queue up.
                    nView.RPC("SetWalking", RPCMode.AllBuffered, false);
                }
            }
            else //If we are still walking normally play procedural animation
            {
                // Only one unbroken stop counts towards walkTime.
                walkTimer = 0f;
                if (!myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 2) && !myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 0))
                {
                    PlayAnimation(MainPrefs.ANIMATION_WALKING + 2);
                }
            }
        }
    }

    /// <summary>
    /// The local IsPlaying check avoids flooding the network with a new RPC each frame for a clip
    /// that is already running.
    /// </summary>
    private void PlayAnimation(string animationName)
    {
        if (!myAnimation.IsPlaying(animationName))
        {
            // AllBuffered also replays every past animation call to a peer joining later.
            nView.RPC("PlayNetworkAnimation", RPCMode.AllBuffered, animationName);
        }
    }

    [RPC]
    private void PlayNetworkAnimation(string animationName)
    {
        myAnimation.Play(animationName);
    }

    /// <summary>
    /// One tap can both move and start walk mode, since the baby's own collider is not tagged
    /// non-walkable.
    /// </summary>
    private void TouchScreenClick()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit))
        {
            //If we clicked on floor -> move to that click.
            if (!hit.collider.tag.Equals(MainPrefs.TAG_NON_WALKABLE))
            {
                clickEffect.ShowPoint(hit.point.x, hit.point.z);
                // Buffered so a late joiner gets the same destination history.
                nView.RPC("Move", RPCMode.AllBuffered, hit.point);
            }

            //If we clicked on baby -> start boost.
            if (hit.collider.tag.Equals(MainPrefs.TAG_NETWORK_BABY))
            {
                if (!myAudio.isPlaying)
                {
                    // A new clip is chosen only when none is playing, so rapid taps don't cut the
                    // current sound.
                    myAudio.clip = babyClickAudio[Random.Range(0, babyClickAudio.Length)];
                    myAudio.Play();
                }
                nView.RPC("SetWalking", RPCMode.AllBuffered, true);
            }
        }
    }

    [RPC]
    private void Move(Vector3 destination)
    {
        agent.SetDestination(destination);
    }
}
