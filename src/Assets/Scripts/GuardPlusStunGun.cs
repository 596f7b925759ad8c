/*
 * Fires stun beams at the monster in a three-state cycle without steering its own body. Waiting
 * arms a five-second countdown. Charging runs the countdown down and then spawns a beam moving
 * toward the monster at speed 5. Firing returns to Waiting on the next frame.
 */
using UnityEngine;

public class GuardPlusStunGun : Enemy
{
    public Rigidbody2D stunBeam;
    public enum State
    {
        Waiting,
        Charging,
        Firing
    }

    State state;
    public float countdown;

    // Start is called before the first frame update
    void Start()
    {
        state = State.Waiting;
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();

        target = GameManager.monster;

        switch (state)
        {
            case State.Waiting:
                state = State.Charging;
                // Overwrites any countdown set in the inspector at the start of each cycle.
                countdown = 5f;
                break;
            case State.Charging:
                countdown -= Time.deltaTime;
                if (countdown <= 0f)
                {
                    // The beam starts at the guard, and StunBeam ignores GuardPlusStunGun
                    // colliders, so it passes through its shooter.
                    Rigidbody2D beam = Instantiate<Rigidbody2D>(stunBeam, transform.position, transform.rotation);
                    beam.velocity = (target.transform.position - transform.position).normalized * 5f;
                    state = State.Firing;
                    animator.SetTrigger("Fire");
                    break;
                }
                else
                {
                    break;
                }
            case State.Firing:
                state = State.Waiting;
                break;
            default:
                Debug.Log("This shouldn't happen, it means we are in a non-existent state.");
                break;
        }
    }
}
