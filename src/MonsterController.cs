/*
 * Turns the monster toward the player every frame and tests line of sight with a linecast to the
 * player's position at height 0.7. After chaseTimer seconds of clear sight it starts chasing. It
 * follows the player while the player is visible, then heads for the last seen point until it is
 * within 0.1 of it. While unseen and not chasing, it teleports near the player whenever moveTimer
 * runs out.
 */
using UnityEngine;

public class MonsterController : MonoBehaviour
{
    public GameObject player;
    private float moveTimer = 30f;
    private float chaseTimer = 6f;
    private float speed = 2.23f;
    private bool chasing;
    public QueryTriggerInteraction qti;
    /// <summary>
    /// Every layer except Ignore Raycast (layer 2) blocks the line of sight.
    /// </summary>
    private int layerMask = Physics.DefaultRaycastLayers;
    private Vector3 playerLast;

    // Start is called before the first frame update
    private void Start()
    {
        teleport();
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 target = new Vector3(player.transform.position.x,0.7f, player.transform.position.z);
        gameObject.transform.LookAt(target);
        gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x-90,gameObject.transform.eulerAngles.y,gameObject.transform.eulerAngles.z);
        RaycastHit hit;
        bool clearPath = !Physics.Linecast(transform.position, target, out hit, layerMask);

        if (chasing)
        {
            if (!clearPath)
            {
                if (Vector3.Distance(transform.position, playerLast) > 0.1f)
                {
                    var step = speed * Time.deltaTime;
                    transform.position = Vector3.MoveTowards(transform.position, playerLast, step);
                }
                else
                {
                    chasing = false;
                }
            } else
            {
                var step = speed * Time.deltaTime;
                playerLast = target;
                transform.position = Vector3.MoveTowards(transform.position, target, step);
            }
        } else if (clearPath)
        {
            chaseTimer -= Time.deltaTime;
            if (chaseTimer <= 0)
            {
                chasing = true;
                // With int arguments Random.Range excludes its upper bound, so the next sighting
                // delay is 0 to 4 whole seconds.
                chaseTimer = Random.Range(0, 5);
            }
        }
        else
        {
            moveTimer -= Time.deltaTime;
            if (moveTimer <= 0)
            {
                teleport();
                // The next teleport likewise comes after 17 to 34 whole seconds.
                moveTimer = Random.Range(17, 35);
            }
        }
    }
    private void teleport()
    {
        // Lands on whole-number x and z within 22 of the player, kept to 2 through 47 on each axis
        // because the int Range excludes its upper bound.
        gameObject.transform.position = new Vector3(Random.Range(Mathf.Max(2, (int)player.transform.position.x - 22), Mathf.Min(48, (int)player.transform.position.x + 22)),
               0.7f, Random.Range(Mathf.Max(2, (int)player.transform.position.z - 22), Mathf.Min(48, (int)player.transform.position.z + 22)));
    }
}
