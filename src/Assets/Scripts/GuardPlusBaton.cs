/*
 * Chases the monster every frame at moveSpeed. While touching a Player- or Child-tagged object, it
 * hits that object for damage once per second and plays a sound. The collision callbacks only
 * record who is being touched, and Update applies the hits on a one-second cooldown.
 */
using UnityEngine;

public class GuardPlusBaton : Enemy
{
    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip hitClip;

    [Header("Combat")]
    public int damage;
    bool isAttacking;
    Player hitPlayer;
    float hitTimer;

    // Start is called before the first frame update
    void Start()
    {
        isAttacking = false;
        hitTimer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();

        target = GameManager.monster;

        rb.velocity = (target.transform.position - transform.position).normalized * moveSpeed;

        // hitTimer starts at 0, so the first contact hits at once, and later hits wait for the
        // timer to run out.
        if (isAttacking && hitPlayer && hitTimer <= 0)
        {
            hitPlayer.TakeDamage(damage);
            hitTimer = 1f;

            audioSource.clip = hitClip;
            audioSource.Play();
        }

        if (hitTimer > 0f)
        {
            hitTimer -= Time.deltaTime;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Child")
        {
            hitPlayer = collision.gameObject.GetComponent<Player>();
            isAttacking = true;
        }
        // Runs for any collision, so contacts that are not players just re-send the current state.
        animator.SetBool("isAttacking", isAttacking);
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Child")
        {
            isAttacking = false;
            hitPlayer = null;
        }
        animator.SetBool("isAttacking", isAttacking);
    }
}
