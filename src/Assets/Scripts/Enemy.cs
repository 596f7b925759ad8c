using UnityEngine;
using UnityEngine.Assertions.Comparers;

/// <summary>
/// Base for all enemies. Subclasses call base.Update to keep the sprite facing the target.
/// </summary>
public class Enemy : MonoBehaviour
{
    [Header("Animation")]
    public Animator animator;
    public SpriteRenderer spriteRenderer;

    [Header("Corpse")]
    public GameObject corpseType;

    [Header("Movement and Controls")]
    public Player target;
    public float moveSpeed;
    public Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
        // Target may be null, because subclasses clear it on stun or after a bite.
        if (target)
        {
            // flipX is true when the target is to the right.
            spriteRenderer.flipX = target.transform.position.x > transform.position.x;
        }
    }

    // DIE WHEN HIT BY YARN
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Ball")
        {
            Die();
        }
    }

    public void Die()
    {
        // The corpse takes this object's position before it is destroyed.
        Instantiate<GameObject>(corpseType, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
