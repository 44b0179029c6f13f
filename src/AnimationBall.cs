/*
 * Drives the ball of a two-sided goal game: each frame it moves and spins the ball, it bounces off
 * colliders, it counts goals for each side and it is reissued from a fixed spot after every goal.
 * Start runs CheckForDailyReward, Initialize and NewGame in that order, then pauses the ball.
 * Collisions reflect the travel direction and flag the hit player's animation. Goal triggers call
 * UpdateScoreStatus and then NewGame. The public goooooooal flag is set on each goal and halts
 * movement until another component clears it, so the reissued ball waits in place.
 */
using UnityEngine;

public class AnimationBall : MonoBehaviour
{
    #region PRIVATE_MEMBERS

    /// <summary>
    /// Travel direction, multiplied by speed on every unpaused frame; NewGame sets it and each
    /// collision reflects it.
    /// </summary>
    private Vector3 direction;
    public float speed;

    private GameObject textLeftObj;
    private GameObject textRightObj;
    private TextMesh textMeshLeft;
    private TextMesh textMeshRight;
    public int scoreLeft;
    /// <summary>
    /// Raised only for goals by the left side, by daily*2 each time.
    /// </summary>
    public int money;
    private int scoreRight;
    /// <summary>
    /// Money multiplier: 2 when the stored gift choice equals this game's id, otherwise 1.
    /// </summary>
    private int daily;
    public bool isPlayerLeftTurn;
    public float lastYPosition;
    /// <summary>
    /// Collisions since the last player hit, that hit included; once it passes 6, the next bounce
    /// gets a tilted normal.
    /// </summary>
    private int hitCount;

    /// <summary>
    /// Start directions for NewGame. Each is normalized before use, so only the ratio matters; for
    /// example pattern3 becomes (0.707, 0.707).
    /// </summary>
    private float[] pattern1 = new float[] { -4.68f, -2f };
    private float[] pattern2 = new float[] { -3.96f, 3.59f };
    private float[] pattern3 = new float[] { 0.6f, 0.6f };
    private float[] pattern4 = new float[] { 0.6f, -0.6f };

    #endregion

    public static readonly float ROTATION_SPEED = 200f;
    public bool goooooooal;
    public bool isPaused;

    #region UNITY_PARAMETERS
    private GameObject playerLeftObj;
    private AnimationPlayerLeft playerLeftAnimation;
    private  GameObject playerRightObj;
    private AnimationPlayerRight playerRightAnimation;
    public GameObject ballHit;
    public AudioClip audioHit;
    public AudioClip audioGooalFans;
    public AudioClip audioLose;
    #endregion

    #region START_NLOOP
    private void CheckForDailyReward()
    {
        if (PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY_GIFT) == DailyReward.GAME_PING_PONG)
        {
            daily = 2;
        }
        else
        {
            daily = 1;
        }
    }

    // Use this for initialization
	void Start ()
    {
        CheckForDailyReward();
        Initialize();
        NewGame();
        // Nothing in this class sets isPaused back to false, so the ball stays still until another
        // component does.
        isPaused = true;
	}

    /// <summary>
    /// If a named object is absent, GameObject.Find returns null and the GetComponent call that
    /// follows throws.
    /// </summary>
    private void Initialize()
    {
        isPlayerLeftTurn = true;
        textLeftObj = GameObject.Find(PrefsSoccer.TEXT_SCORE_LEFT);
        textRightObj = GameObject.Find(PrefsSoccer.TEXT_SCORE_RIGHT);
        textMeshLeft = textLeftObj.GetComponent<TextMesh>();
        textMeshRight = textRightObj.GetComponent<TextMesh>();
        playerLeftObj = GameObject.Find(PrefsSoccer.PLAYER_LEFT);
        playerLeftAnimation = playerLeftObj.GetComponent<AnimationPlayerLeft>();
        playerRightObj = GameObject.Find(PrefsSoccer.PLAYER_RIGHT);
        playerRightAnimation = playerRightObj.GetComponent<AnimationPlayerRight>();
    }

    // Update is called once per frame
	void Update ()
    {
        if (goooooooal == false && isPaused == false)
        {
            transform.Rotate(Vector3.back * Time.deltaTime * ROTATION_SPEED);
            // Moves a fixed step of speed per frame, not scaled by Time.deltaTime; z is then
            // pinned to -0.4 so the ball stays on its plane.
            transform.position += direction * speed;
            transform.position = new Vector3(transform.position.x, transform.position.y, -0.4f);
        }
	}

    private void OnCollisionEnter(Collision other)
    {
        if (other.collider.name.Equals(PrefsSoccer.PLAYER_LEFT))
        {
            playerLeftAnimation.hit = true;
            isPlayerLeftTurn = true;
            lastYPosition = transform.position.y;
            // hitCount is reset before the shared increment below, so right after a player hit it
            // reads 1.
            hitCount = 0;
        }

        if (other.collider.name.Equals(PrefsSoccer.PLAYER_RIGHT))
        {
            playerRightAnimation.hit = true;
            isPlayerLeftTurn = false;
            hitCount = 0;
        }

        Vector3 n = other.contacts[0].normal;

        hitCount++;

        // On the seventh collision with no player hit in between, the contact normal's x is
        // changed by +0.2 on the left side's turn and by -0.2 otherwise, so a ball repeating the
        // same bounces is sent on a different path.
        if (hitCount > 6 && isPlayerLeftTurn == true)
        {
            n.x += 0.2f;
            hitCount = 0;
        }
        else if (hitCount > 6 && isPlayerLeftTurn == false)
        {
            n.x -= 0.2f;
            hitCount = 0;
        }

        // Reflect uses the possibly tilted normal without renormalizing it.
        direction = Vector3.Reflect(direction, n);
        Instantiate(ballHit, transform.position, transform.rotation);

        GetComponent<AudioSource>().PlayOneShot(audioHit);
    }

    private void OnTriggerEnter(Collider other)
    {
        // A ball entering any of the three left goal colliders scores for the right side, and the
        // right colliders score for the left. NewGame follows at once while goooooooal is already
        // true.
        if (other.GetComponent<Collider>().name.Equals(PrefsSoccer.COLLIDER_LEFT_GOAL) || other.GetComponent<Collider>().name.Equals(PrefsSoccer.COLLIDER_LEFT_UP_GOAL) || other.GetComponent<Collider>().name.Equals(PrefsSoccer.COLLIDER_LEFT_DOWN_GOAL))
        {
            UpdateScoreStatus(false);
            NewGame();
        }

        if (other.GetComponent<Collider>().name.Equals(PrefsSoccer.COLLIDER_RIGHT_GOAL) || other.GetComponent<Collider>().name.Equals(PrefsSoccer.COLLIDER_RIGHT_UP_GOAL) || other.GetComponent<Collider>().name.Equals(PrefsSoccer.COLLIDER_RIGHT_DOWN_GOAL))
        {
            UpdateScoreStatus(true);
            NewGame();
        }
    }

    #endregion

    private float[] RandomBallPattern()
    {
        // The integer Range excludes its upper bound, so 0 to 3 each select one of the four
        // patterns.
        int pattern = UnityEngine.Random.Range(0, 4);

        if (pattern == 0)
            return pattern1;
        if (pattern == 1)
            return pattern2;
        if (pattern == 2)
            return pattern3;
        return pattern4;
    }

    private void UpdateScoreStatus(bool left)
    {
        if (left)
        {
            goooooooal = true;
            scoreLeft = scoreLeft + 1;
            // With daily at 2, a left goal adds 4 money; otherwise it adds 2.
            money += daily*2;
            textMeshLeft.text = scoreLeft.ToString();
            GetComponent<AudioSource>().PlayOneShot(audioGooalFans);
            return;
        }
        goooooooal = true;
        scoreRight = scoreRight + 1;
        textMeshRight.text = scoreRight.ToString();
        GetComponent<AudioSource>().PlayOneShot(audioLose);
    }

    private void NewGame()
    {
        float[] pattern = RandomBallPattern();
        // Normalizing (0.3, 1.3) puts the ball at about (0.225, 0.974, 0); Update later sets z to
        // -0.4.
        transform.position = new Vector3(0.3f, 1.3f).normalized;
        direction = new Vector3(pattern[0], pattern[1]).normalized;
        speed = 0.17f;
        hitCount = 0;
        // Makes the left side the one whose turn it is, matching Initialize.
        isPlayerLeftTurn = true;
    }
}
