/*
 * Chases the monster and reacts to the Ball according to which way it faces. Struck from behind,
 * it leaves a corpse and is destroyed. Struck from the front, it blocks and is stunned for five
 * seconds, dropping its target and then retargeting the monster.
 */
using UnityEngine;

public class GuardPlusShield : Enemy
{
    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip blockClip;

    Player hitPlayer;
    float stunTime;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();

        stunTime = stunTime - Time.deltaTime;
        if (stunTime < 0f && !target)
        {
            target = GameManager.monster;
        }
        if (target)
        {
            rb.velocity = (target.transform.position - transform.position).normalized * moveSpeed;
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Ball")
        {
            // flipX is true when facing right, so facing right with the ball on its left, for
            // example, counts as a hit from behind.
            if (spriteRenderer.flipX == (collider.transform.position.x < transform.position.x))
            {
                Instantiate<GameObject>(corpseType, transform.position, transform.rotation);
                Destroy(gameObject);
            }
            else
            {
                animator.SetTrigger("Block");
                Debug.Log("STUNNED");
                target = null;
                stunTime = 5f;
            }
        }
    }
}
