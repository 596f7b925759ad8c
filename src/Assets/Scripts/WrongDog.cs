/*
 * Chases whichever player is furthest from it. It picks again when its randomized countdown runs
 * out or after a bite clears the target, and plays the bite clip on each new pick. Its velocity
 * eases toward the chase direction in the same way Player's does.
 */
using UnityEngine;

public class WrongDog : Enemy
{
    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip biteClip;

    [Header("Attack")]
    public int damage;
    public float distractionTime;
    public float distractionCountdown;

    [Header("Movement Squish")]
    public float responsiveness;
    Vector2 moveIntent;

    // Start is called before the first frame update
    void Start()
    {
        // A random start between 0 and distractionTime keeps several dogs from retargeting in
        // step.
        distractionCountdown = Random.value * distractionTime;
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();

        distractionCountdown -= Time.deltaTime;
        // pick random target
        if (!target || distractionCountdown <= 0)
        {
            target = GameManager.FurthestPlayer(transform);
            // Later intervals run from distractionTime to distractionTime plus one second.
            distractionCountdown = distractionTime + Random.value;
            audioSource.clip = biteClip;
            audioSource.Play();
        }

        // "faster velocity but smoother movement"
        moveIntent = (target.transform.position - transform.position).normalized * moveSpeed;
        // moveIntent already includes moveSpeed, so the eased target speed is moveSpeed squared: 3
        // gives 9.
        rb.velocity = Vector2.Lerp(rb.velocity, moveIntent * moveSpeed, Time.deltaTime * responsiveness);
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("COLLISION WITH " + collision.gameObject.transform.name);
        Player player = collision.gameObject.GetComponent<Player>();
        if (player)
        {
            player.TakeDamage(damage);
            target = null;
            animator.SetTrigger("Bite");
        }
    }
}
