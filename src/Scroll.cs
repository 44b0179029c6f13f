using UnityEngine;

public class Scroll : MonoBehaviour
{
    public float speed;

    Player player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        float x = player.pos * speed;

        if (player.pos < 0) x += 32;


        // Wraps x back into one 32-unit span, e.g. 70 becomes 6, so the background repeats every
        // 32 units.
        x -= (int)x / 32 * 32;

        Vector3 pos = transform.position;

        transform.position = new Vector3(x * -1, pos.y, pos.z);
    }
}
