using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Does Unity's part: loads the main menu, then plays the game from typed commands, one a line,
// printing the state after each.
const string usage = "commands: click N | volume V | quit | KEY... N (hold the keys, e.g. W D Space, for N frames) | N (wait N frames)";
Scenes.Register();
SceneManager.LoadScene("MainMenu");
Run(2);
Print();
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    LevelButton button = Object.FindObjectsOfType<LevelButton>().FirstOrDefault(b => words.Length == 2 && words[1] == b.levelID.ToString());
    MainMenu mainMenu = Object.FindObjectsOfType<MainMenu>().FirstOrDefault();
    if (words.Length == 2 && words[0] == "click" && button)
    {
        if (button.button.interactable)
        {
            button.GoToMyLevel();
            Run(2);
        }
        else
        {
            Console.WriteLine("level " + words[1] + " is locked");
        }
    }
    else if (words.Length == 2 && words[0] == "volume" && mainMenu && float.TryParse(words[1], out float volume))
    {
        mainMenu.GetComponent<AudioControl>().SetAudioLevel(volume);
    }
    else if (line.Trim() == "quit" && mainMenu)
    {
        mainMenu.QuitGame();
    }
    else if (words.Length > 0 && int.TryParse(words[^1], out int frames) && frames >= 0 && words[..^1].All(Enum.GetNames<KeyCode>().Contains))
    {
        Input.held.UnionWith(words[..^1].Select(Enum.Parse<KeyCode>));
        Run(frames);
        Input.held.Clear();
    }
    else
    {
        Console.WriteLine(usage);
    }
    Print();
}

static void Run(int frames)
{
    for (int i = 0; i < frames && !Application.hasQuit; i++)
    {
        Engine.Frame();
    }
}

static void Print()
{
    Console.WriteLine("scene " + Engine.scene);
    foreach (LevelButton button in Object.FindObjectsOfType<LevelButton>())
    {
        Console.WriteLine($"  button {button.levelID} \"{button.text.text}\" {(button.button.interactable ? "clickable" : "locked")}");
    }
    if (Object.FindObjectsOfType<MainMenu>().Any())
    {
        Console.WriteLine($"  volume {AudioListener.volume:0.00}");
    }
    foreach (Player player in Object.FindObjectsOfType<Player>())
    {
        Console.WriteLine($"  {player.name} {player.transform.position} organs {player.organs.Length} inWinZone {player.inWinZone}");
    }
    foreach (Ball ball in Object.FindObjectsOfType<Ball>())
    {
        Console.WriteLine($"  ball {ball.transform.position} {(ball.lockedToPlayer ? "held by" : "flying to")} {ball.currentPlayer.name}, emitting {ball.particleSystem.emission.enabled}");
    }
    foreach (CameraFollow cameraFollow in Object.FindObjectsOfType<CameraFollow>())
    {
        Console.WriteLine($"  camera {cameraFollow.transform.position} size {cameraFollow.camera.orthographicSize:0.00}");
    }
    foreach (Enemy enemy in Object.FindObjectsOfType<Enemy>())
    {
        string parameters = string.Join(" ", enemy.animator.parameters.Select(p => p.Key + "=" + p.Value));
        Console.WriteLine($"  {enemy.GetType().Name} {enemy.transform.position} target {(enemy.target ? enemy.target.name : "none")} {parameters}");
    }
    foreach (Corpse corpse in Object.FindObjectsOfType<Corpse>())
    {
        Console.WriteLine($"  corpse {corpse.transform.position}");
    }
    Console.WriteLine("  unlocked level " + GameManager.maximumUnlockedLevel);
}
