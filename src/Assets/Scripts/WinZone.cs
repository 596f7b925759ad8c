using UnityEngine;

public class WinZone : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// GameManager checks this flag for both players every frame.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        Player player = other.gameObject.GetComponent<Player>();
        if (player)
        {
            player.inWinZone = true;
        }
    }

    /// <summary>
    /// Leaving clears the flag, so both players must be inside at the same time.
    /// </summary>
    public void OnTriggerExit2D(Collider2D other)
    {
        Player player = other.gameObject.GetComponent<Player>();
        if (player)
        {
            player.inWinZone = false;
        }
    }
}
