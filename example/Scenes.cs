using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The objects of each scene, their components and inspector values, as Unity's scene files would hold them.
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["MainMenu"] = BuildMainMenu;
        Engine.scenes["Level1"] = BuildLevel;
        Engine.scenes["Level2"] = BuildLevel;
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.tag = tag;
        return gameObject;
    }

    static GameObject Prefab(GameObject gameObject)
    {
        gameObject.prefab = true;
        return gameObject;
    }

    // A circle collider, with a Rigidbody2D where the body moves.
    static Rigidbody2D Body(GameObject gameObject, float radius, bool isTrigger, bool moves = true)
    {
        Collider2D collider = gameObject.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return moves ? gameObject.AddComponent<Rigidbody2D>() : null;
    }

    static void BuildMainMenu()
    {
        GameObject buttonType = Prefab(new GameObject("LevelButton"));
        LevelButton levelButton = buttonType.AddComponent<LevelButton>();
        levelButton.button = buttonType.AddComponent<Button>();
        levelButton.text = buttonType.AddComponent<TMP_Text>();
        GameObject menu = new GameObject("Menu");
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        mainMenu.levels = new[] { "Level1", "Level2" };
        mainMenu.levelButtonType = buttonType;
        mainMenu.buttonSpacingX = 200;
        mainMenu.buttonSpacingY = 100;
        mainMenu.buttonsPerRow = 3;
        menu.AddComponent<AudioControl>();
    }

    static void BuildLevel()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        Player monster = MakePlayer("Monster", 0, Player.PlayerType.Monster, 5, KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D);
        Player child = MakePlayer("Child", 2, Player.PlayerType.Child, 3, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow);
        monster.friend = child;
        child.friend = monster;
        monster.goreCloudType = Prefab(new GameObject("GoreCloud"));

        GameObject ballObject = Make("Ball", 0, 0, "Ball");
        Ball ball = ballObject.AddComponent<Ball>();
        ball.rb = Body(ballObject, 0.25f, true);
        ball.particleSystem = ballObject.AddComponent<ParticleSystem>();
        ball.players = new[] { monster, child };
        ball.lockedToPlayer = true;
        ball.lockRange = 0.5f;
        ball.moveSpeed = 8;

        GameObject cameraObject = Make("Camera", 0, 0);
        CameraFollow cameraFollow = cameraObject.AddComponent<CameraFollow>();
        cameraFollow.camera = cameraObject.AddComponent<Camera>();
        cameraFollow.targets = new[] { monster.transform, child.transform };
        cameraFollow.zoomFactor = 0.5f;
        cameraFollow.minimumZoom = 5;

        GameObject winZone = Make("WinZone", 0, 12);
        winZone.AddComponent<WinZone>();
        Body(winZone, 2, true, false);

        GameObject corpseType = Prefab(new GameObject("Corpse"));
        corpseType.AddComponent<Corpse>();
        Body(corpseType, 0.5f, false, false);

        GuardPlusBaton baton = MakeEnemy<GuardPlusBaton>(6, 0, 0.5f, corpseType);
        baton.damage = 1;
        baton.audioSource = baton.gameObject.AddComponent<AudioSource>();
        baton.hitClip = new AudioClip { name = "hit" };

        GuardPlusShield shield = MakeEnemy<GuardPlusShield>(-10, 0, 0.5f, corpseType);
        shield.audioSource = shield.gameObject.AddComponent<AudioSource>();
        shield.blockClip = new AudioClip { name = "block" };

        GuardPlusStunGun stunGun = MakeEnemy<GuardPlusStunGun>(0, -14, 0, corpseType);
        GameObject beam = Prefab(new GameObject("StunBeam"));
        beam.AddComponent<StunBeam>().damage = 1;
        stunGun.stunBeam = Body(beam, 0.2f, true);

        WrongDog dog = MakeEnemy<WrongDog>(16, 8, 1, corpseType);
        dog.damage = 1;
        dog.distractionTime = 3;
        dog.responsiveness = 5;
        dog.audioSource = dog.gameObject.AddComponent<AudioSource>();
        dog.biteClip = new AudioClip { name = "bite" };

        MakeEnemy<WrongMan>(-12, 8, 0.5f, corpseType).damage = 1;
    }

    static Player MakePlayer(string name, float y, Player.PlayerType type, int maxHealth, KeyCode up, KeyCode down, KeyCode left, KeyCode right)
    {
        GameObject gameObject = Make(name, 0, y, type == Player.PlayerType.Child ? "Child" : "Player");
        Player player = gameObject.AddComponent<Player>();
        player.playerType = type;
        player.maxHealth = maxHealth;
        player.damage = 1;
        player.organs = new OrbitingOrgan[0];
        GameObject organType = Prefab(new GameObject(name + "Organ"));
        OrbitingOrgan organ = organType.AddComponent<OrbitingOrgan>();
        organ.children = new[] { new GameObject("Heart"), new GameObject("Liver") };
        foreach (GameObject look in organ.children)
        {
            look.transform.parent = organType.transform;
        }
        player.organType = organType;
        player.organSpeed = 2;
        player.organRadius = 1;
        player.organSpin = 90;
        player.moveSpeed = 3;
        player.responsiveness = 10;
        player.moveUp = up;
        player.moveDown = down;
        player.moveLeft = left;
        player.moveRight = right;
        player.rb = Body(gameObject, 0.5f, false);
        player.animator = gameObject.AddComponent<Animator>();
        return player;
    }

    static T MakeEnemy<T>(float x, float y, float moveSpeed, GameObject corpseType) where T : Enemy, new()
    {
        GameObject gameObject = Make(typeof(T).Name, x, y, "Enemy");
        T enemy = gameObject.AddComponent<T>();
        enemy.moveSpeed = moveSpeed;
        enemy.corpseType = corpseType;
        enemy.rb = Body(gameObject, 0.5f, false);
        enemy.animator = gameObject.AddComponent<Animator>();
        enemy.spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
        return enemy;
    }
}
