/*
 * Builds one LevelButton per scene name in levels, laid out in a grid of buttonsPerRow columns,
 * with locked levels labelled by their index instead of their name. Loading a level records its
 * index in GameManager.currentLevel so Win can unlock the next one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public string[] levels;
    public GameObject levelButtonType;
    public float buttonSpacingX;
    public float buttonSpacingY;
    public int buttonsPerRow;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            
            LevelButton newButton = Instantiate<GameObject>(levelButtonType, transform).GetComponent<LevelButton>();
            newButton.levelID = i;
            newButton.mainMenu = this;
            newButton.text.text = (i > GameManager.maximumUnlockedLevel ? i.ToString() : levels[i]);
            // With buttonsPerRow 4, i = 5 gives x = -1 and y = -1, which places the button half a
            // column left of centre and one row up.
            int x = i % buttonsPerRow - (buttonsPerRow / 2); int y = i / buttonsPerRow - (buttonsPerRow / 2);
            newButton.transform.localPosition = new Vector3((x + 0.5f) * buttonSpacingX, -y * buttonSpacingY, 0);
            Debug.Log(i.ToString() + " :: " + y.ToString() + " :: " + (-(i / buttonsPerRow - (buttonsPerRow / 2)) * buttonSpacingY).ToString() + " :: " + (newButton.transform.localPosition.y).ToString());
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadLevelByID(int levelID)
    {
        GameManager.currentLevel = levelID;
        SceneManager.LoadScene(levels[levelID]);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
