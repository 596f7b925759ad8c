/*
 * Drives one of the two playable characters: configurable keys set a direction that the body's
 * velocity eases toward, and health is shown as one orbiting organ per point. Start registers the
 * object with GameManager as monster or child. Touching the other player-tagged object deals
 * damage to it once per second. The monster heals by colliding with corpses while below full
 * health, and health at or below zero calls GameManager.Lose.
 */
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

public class Player : MonoBehaviour
{
    [Header("Components")]
    public Animator animator;

    [Header("Health")]
    public int maxHealth;
    private int health;
    public GameObject goreCloudType;
    public OrbitingOrgan[] organs;
    public GameObject organType;
    public float organTime;
    public float organSpeed;
    public float organRadius;
    public float organSpin;
    public Vector3 organOffset;

    [Header("Movement and Controls")]
    public float moveSpeed;
    public float responsiveness;
    public KeyCode moveUp; 
    public KeyCode moveDown; 
    public KeyCode moveLeft; 
    public KeyCode moveRight;
    public Vector2 moveIntent;
    public Rigidbody2D rb;

    [Header("Friendship Pointer")]
    public Player friend;

    [Header("Player Type")]
    public PlayerType playerType;
    public enum PlayerType
    {
        Unknown,
        Monster,
        Child
    }

    [Header("Winning")]
    public bool inWinZone;
    bool isTouching;
    public int damage;
    bool isAttacking;
    Player hitPlayer;
    float hitTimer;

    // Start is called before the first frame update
    void Start()
    {
        // Set before SummonOrgans so the monster starts with maxHealth organs.
        health = maxHealth;
        if (playerType == PlayerType.Monster)
        {
            GameManager.monster = this;
            SummonOrgans();
        }
        else if (playerType == PlayerType.Child)
        {
            GameManager.child = this;
        }
        else
        {
            Debug.Log("Hey I'm supposed to be one or the other");
        }
        isTouching = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing both opposite keys, or neither, gives 0 on that axis.
        if (Input.GetKey(moveUp) && !Input.GetKey(moveDown))
        {
            moveIntent.y = 1;
        }
        else if (!Input.GetKey(moveUp) && Input.GetKey(moveDown))
        {
            moveIntent.y = -1;
        }
        else
        {
            moveIntent.y = 0;
        }

        if (Input.GetKey(moveLeft) && !Input.GetKey(moveRight))
        {
            moveIntent.x = -1;
        }
        else if (!Input.GetKey(moveLeft) && Input.GetKey(moveRight))
        {
            moveIntent.x = 1;
        }
        else
        {
            moveIntent.x = 0;
        }

        // trigger throwing animation
        if (Input.GetKeyDown(KeyCode.Space))
        {
            animator.SetTrigger("Throwing");
        }

        // Example: responsiveness 10 at a 0.02 s frame closes 20% of the gap to the target
        // velocity each frame.
        rb.velocity = Vector2.Lerp(rb.velocity, moveIntent * moveSpeed, Time.deltaTime * responsiveness);

        // Contact damage between players: hitPlayer is set by the collision callbacks, and hits
        // land at most once per second.
        if (hitPlayer && hitTimer <= 0)
        {
            hitPlayer.TakeDamage(damage);
            hitTimer = 1f;
        }

        if (hitTimer > 0f)
        {
            hitTimer -= Time.deltaTime;
        }

        organTime += Time.deltaTime;

        // Only the monster re-places its organs each frame; the child's organs keep the spot
        // SummonOrgans gave them.
        if (playerType == PlayerType.Monster)
        {
            PositionOrgans();
        }
    }

    public void TakeDamage(int damageTaken)
    {
        // Negative damage heals, capped at maxHealth below. The method still runs on after Lose,
        // and a negative total gives no organs.
        health = health - damageTaken;
        if (health <= 0) { GameManager.Lose(); }
        if (health > maxHealth)
        {
            health = maxHealth;
        }
        SummonOrgans();
    }

    public void RestoreHealth()
    {
        health = maxHealth;
        SummonOrgans();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Player-tagged contacts skip the early return below and still reach the corpse check.
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Child")
        {
            hitPlayer = collision.gameObject.GetComponent<Player>();
            isTouching = true;
        }
        else if (health >= maxHealth || playerType != PlayerType.Monster)
        {
            return;
        }

        // GetComponentInParent also matches a collider on an object nested under the one carrying
        // the component.
        Corpse corpse = collision.gameObject.GetComponentInParent<Corpse>();
        if (corpse)
        {
            // The early return above keeps contacts that are not players from pushing health past
            // maxHealth.
            health++;
            SummonOrgans();
            Destroy(collision.gameObject);
            if (goreCloudType)
            {
                Instantiate<GameObject>(goreCloudType, collision.transform.position, collision.gameObject.transform.rotation);
            }
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Child")
        {
            isTouching = false;
            hitPlayer = null;
        }
    }

    /// <summary>
    /// Destroys every organ object and creates one per health point, so the organ count matches
    /// health after each call; health of 0 or below leaves an empty array.
    /// </summary>
    private void SummonOrgans()
    {
        if (organs.Length > 0)
        {
            for (int i = 0; i < organs.Length; i++)
            {
                Destroy(organs[i].gameObject);
            }
        }
        organs = new OrbitingOrgan[Mathf.Max(health, 0)];
        for (int i = 0; i < organs.Length; i++)
        {
            organs[i] = Instantiate<GameObject>(organType).GetComponent<OrbitingOrgan>();
        }
        PositionOrgans();
    }
    private void PositionOrgans()
    {
        for (int i = 0; i < organs.Length; i++)
        {
            // Organs sit evenly around the body: with 4 organs they are 90 degrees apart, and the
            // ring turns organSpeed radians per second.
            organs[i].transform.position = new Vector3(
                transform.position.x + organOffset.x + organRadius * Mathf.Cos(organTime * organSpeed + 2 * Mathf.PI * i / organs.Length),
                transform.position.y + organOffset.y + organRadius * Mathf.Sin(organTime * organSpeed + 2 * Mathf.PI * i / organs.Length),
                0);

            // Even-indexed organs spin one way and odd ones the other.
            organs[i].transform.Rotate(0, 0, organSpin * Time.deltaTime * (i % 2 == 0 ? 1 : -1));
        }
    }
}
