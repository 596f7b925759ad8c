/*
 * Holds static state shared across scenes: each Player registers itself as monster or child in its
 * Start, and level progress survives scene loads. Each frame the level counts as won once both
 * players stand in a win zone. Win unlocks the next level and Lose does not; both return to
 * MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static Player monster;
    public static Player child;

    public static int maximumUnlockedLevel = 0;
    public static int currentLevel = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (monster.inWinZone && child.inWinZone)
        {
            Win();
        }
    }

    public static Player NearestPlayer(Transform startingPoint)
    {
        float monsterDistance = (monster.transform.position - startingPoint.position).magnitude;
        float childDistance = (child.transform.position - startingPoint.position).magnitude;

        // Equal distances fall through to the child, and FurthestPlayer breaks ties the same way.
        if (monsterDistance < childDistance)
        {
            return monster;
        }
        else { return child; }
    }

    public static Player FurthestPlayer(Transform startingPoint)
    {
        float monsterDistance = (monster.transform.position - startingPoint.position).magnitude;
        float childDistance = (child.transform.position - startingPoint.position).magnitude;

        if (monsterDistance > childDistance)
        {
            return monster;
        }
        else { return child; }
    }

    public static void Win()
    {
        // Only raises the unlock, so finishing level 2 with 1 unlocked gives 3, and replaying
        // level 0 later keeps 3.
        if (maximumUnlockedLevel < currentLevel + 1) {
            maximumUnlockedLevel = currentLevel + 1;
        }
        SceneManager.LoadScene("MainMenu");
    }

    public static void Lose()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
