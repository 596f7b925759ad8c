/*
 * Carries a ball between the two players in players. While locked, it sits on the current player.
 * Space throws it with the carrier's velocity toward the other player, and it then homes in at
 * moveSpeed until it is within lockRange, where it locks again. The particle trail emits only
 * while the ball is flying.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public Player[] players;
    public int targetPlayer;
    public bool lockedToPlayer;
    public float lockRange;
    public float moveSpeed;
    public Rigidbody2D rb;
    public ParticleSystem particleSystem;
    ParticleSystem.EmissionModule emission;

    public Player currentPlayer
    {
        get { return players[targetPlayer]; }
    }

    // Start is called before the first frame update
    void Start()
    {
        emission = particleSystem.emission;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && lockedToPlayer)
        {
            rb.velocity = currentPlayer.rb.velocity;
            // Toggles the index between 0 and 1, so players is used as a two-entry array.
            targetPlayer = 1 - targetPlayer;
            lockedToPlayer = false;
        }

        if (lockedToPlayer)
        {
            transform.position = currentPlayer.transform.position;
        }
        else
        {
            rb.velocity = (currentPlayer.transform.position - transform.position).normalized * moveSpeed;
            if ((currentPlayer.transform.position - transform.position).magnitude < lockRange)
            {
                lockedToPlayer = true;
            }
        }

        emission.enabled = !lockedToPlayer;

    }


}
