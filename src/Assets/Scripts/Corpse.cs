using UnityEngine;

// Marks a corpse that an enemy leaves (Enemy.Die) and the hurt monster eats (Player.OnCollisionEnter2D).
public class Corpse : MonoBehaviour
{
}
