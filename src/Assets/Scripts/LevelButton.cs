/*
 * One level entry in the menu: it is clickable only if levelID is at most the unlocked level, and
 * a click asks MainMenu to load that level.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public int levelID;
    public MainMenu mainMenu;
    public Button button;
    public TMP_Text text;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(levelID.ToString() + " <= " + GameManager.maximumUnlockedLevel.ToString());
        button.interactable = levelID <= GameManager.maximumUnlockedLevel;
    }

    public void GoToMyLevel()
    {
        mainMenu.LoadLevelByID(levelID);
    }
}
