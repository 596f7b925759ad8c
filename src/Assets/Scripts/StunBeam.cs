/*
 * A projectile that acts on the first trigger it enters unless that object carries
 * GuardPlusStunGun. Enemy-tagged objects die, Player- or Child-tagged objects take damage, and any
 * other tag is only logged. In each of these cases the beam then destroys itself.
 */
using UnityEngine;

public class StunBeam : MonoBehaviour
{
    public int damage;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Skips every stun-gun guard, not only the one that fired it.
        if (collider.gameObject.GetComponent<GuardPlusStunGun>() == null)
        {
            switch (collider.gameObject.tag)
            {
                case "Enemy":
                    Enemy enemy = collider.gameObject.GetComponent<Enemy>();
                    if (enemy) { enemy.Die(); }
                    break;
                case "Player":
                case "Child":
                    Player player = collider.gameObject.GetComponent<Player>();
                    if (player) { player.TakeDamage(damage); }
                    else { Debug.Log("collided with player/child tag, but object isn't type Player."); }
                    break;
                default:
                    Debug.Log("Unity handles switch statements in a dumb way.");
                    break;
            }
            Destroy(this.gameObject);
        }
    }
}
