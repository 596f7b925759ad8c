using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, played in the scenes the example builds.
public class GameTests
{
    static Player Monster => GameManager.monster;

    static Player Child => GameManager.child;

    static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    static T One<T>() where T : Object => All<T>().First();

    static void Place(Component component, float x, float y) => component.transform.position = new Vector3(x, y, 0);

    static void Frames(int count, params KeyCode[] keys)
    {
        Input.held.UnionWith(keys);
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
        Input.held.Clear();
    }

    static void Load(string scene, int unlocked = 0)
    {
        Engine.Reset();
        Scenes.Register();
        GameManager.maximumUnlockedLevel = unlocked;
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    // Level1 with only its enemies of type T and U, the T placed at (x, y).
    static T Level<T, U>(float x, float y) where T : Enemy
    {
        Load("Level1");
        foreach (Enemy enemy in All<Enemy>().Where(e => !(e is T || e is U)))
        {
            Object.Destroy(enemy.gameObject);
        }
        Place(One<T>(), x, y);
        return One<T>();
    }

    static T Level<T>(float x, float y) where T : Enemy => Level<T, T>(x, y);

    static void AssertHealth(int organs, Player player) => Assert.Equal(organs, player.organs.Length);

    [Fact]
    public void MainMenuShowsUnlockedLevelsByNameAndLocksTheRest()
    {
        Load("MainMenu");
        LevelButton[] buttons = All<LevelButton>();
        Assert.Equal(new[] { "Level1", "1" }, buttons.Select(b => b.text.text));
        Assert.Equal(new[] { true, false }, buttons.Select(b => b.button.interactable));
        Assert.Equal("(100.00, 100.00)", buttons[1].transform.localPosition.ToString());
    }

    [Fact]
    public void ChoosingALevelLoadsItsScene()
    {
        Load("MainMenu", 1);
        All<LevelButton>()[1].GoToMyLevel();
        Frames(1);
        Assert.Equal(1, GameManager.currentLevel);
        Assert.Equal("Level2", Engine.scene);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Load("MainMenu");
        One<MainMenu>().QuitGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void VolumeFollowsTheSlider()
    {
        Load("MainMenu");
        One<AudioControl>().SetAudioLevel(0.5f);
        Assert.Equal(Mathf.Log10(5), AudioListener.volume);
    }

    [Fact]
    public void EachPlayerMovesWithItsOwnKeysAndSpaceThrows()
    {
        Load("Level1");
        Frames(1, KeyCode.D, KeyCode.UpArrow, KeyCode.Space);
        Assert.Equal("(0.60, 0.00)", Monster.rb.velocity.ToString());
        Assert.Equal("(0.00, 0.60)", Child.rb.velocity.ToString());
        Assert.True(Monster.animator.parameters["Throwing"]);
    }

    [Fact]
    public void BallFliesToTheOtherPlayerAndLocksThere()
    {
        Load("Level1");
        Ball ball = One<Ball>();
        Frames(1, KeyCode.Space);
        Assert.Equal(Child, ball.currentPlayer);
        Assert.True(!ball.lockedToPlayer && ball.particleSystem.emission.enabled);
        Frames(20);
        Assert.True(ball.lockedToPlayer && !ball.particleSystem.emission.enabled);
        Assert.Equal(Child.transform.position, ball.transform.position);
    }

    [Fact]
    public void CameraStaysBetweenThePlayersAndZoomsOut()
    {
        Load("Level1");
        Camera camera = One<Camera>();
        Assert.Equal(5, camera.orthographicSize);
        Place(Child, 0, 20);
        Frames(1);
        Assert.Equal(10, camera.orthographicSize);
        Assert.Equal("(0.00, 10.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void EnemyFacesItsTargetAndDiesWhenTheBallTouchesIt()
    {
        GuardPlusBaton baton = Level<GuardPlusBaton>(-3, 0);
        Frames(1);
        Assert.True(baton.spriteRenderer.flipX);
        Place(Child, 0, 4);
        Place(baton, 0, 2);
        Frames(20, KeyCode.Space);
        Assert.Empty(All<Enemy>());
        Assert.Single(All<Corpse>());
    }

    [Fact]
    public void OnlyTheHurtMonsterEatsCorpses()
    {
        Level<GuardPlusBaton>(9, 9).Die();
        Frames(1);
        Place(One<Corpse>(), 0, -1);
        Child.TakeDamage(1);
        Place(Child, 0, -2);
        Frames(1);
        Assert.Single(All<Corpse>());
        Monster.TakeDamage(1);
        Place(Monster, 5, 0);
        Frames(1);
        Place(Monster, 0, 0);
        Frames(2);
        AssertHealth(5, Monster);
        Assert.Empty(All<Corpse>());
        Assert.Contains(All<Transform>(), t => t.name == "GoreCloud");
    }

    [Fact]
    public void TouchingPlayersHurtEachOtherOnceASecondUntilTheMenuIsLoaded()
    {
        Load("Level1");
        Place(Child, 0, 1);
        Frames(45);
        AssertHealth(4, Monster);
        AssertHealth(2, Child);
        Frames(10);
        AssertHealth(3, Monster);
        Monster.RestoreHealth();
        AssertHealth(5, Monster);
        Frames(50);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void OrgansCircleTheMonsterEachShowingOneLook()
    {
        Load("Level1");
        Frames(10);
        AssertHealth(5, Monster);
        foreach (OrbitingOrgan organ in Monster.organs)
        {
            Assert.Single(organ.children, look => look.activeSelf);
            Assert.Equal(1, (organ.transform.position - Monster.transform.position).magnitude, 3);
        }
    }

    [Fact]
    public void BatonGuardChasesTheMonsterAndHitsOnceASecond()
    {
        GuardPlusBaton baton = Level<GuardPlusBaton>(1, 0);
        Frames(45);
        AssertHealth(4, Monster);
        Assert.True(baton.animator.parameters["isAttacking"]);
        Assert.Equal(baton.hitClip, baton.audioSource.played);
        Assert.True(baton.rb.velocity.x < 0);
        Frames(10);
        AssertHealth(3, Monster);
        Place(Monster, -20, 0);
        Frames(1);
        Place(Child, baton.transform.position.x - 0.9f, 0);
        Frames(50);
        AssertHealth(2, Child);
    }

    [Fact]
    public void ShieldGuardBlocksFromTheFrontAndDiesFromBehind()
    {
        GuardPlusShield shield = Level<GuardPlusShield>(3, 0);
        Place(Child, 6, 0);
        Frames(45, KeyCode.Space);
        Assert.True(shield.animator.parameters["Block"]);
        Frames(200);
        Assert.Null(shield.target);
        Frames(60);
        Assert.Equal(Monster, shield.target);
        Frames(45, KeyCode.Space);
        Assert.Empty(All<GuardPlusShield>());
    }

    [Fact]
    public void StunBeamPassesItsGunnerHurtsThePlayerAndKillsAnotherEnemy()
    {
        GuardPlusStunGun gun = Level<GuardPlusStunGun, GuardPlusBaton>(0, -6);
        Frames(240);
        Assert.False(gun.animator.parameters.ContainsKey("Fire"));
        Frames(70);
        Assert.True(gun.animator.parameters["Fire"]);
        AssertHealth(4, Monster);
        One<GuardPlusBaton>().moveSpeed = 0;
        Place(One<GuardPlusBaton>(), 0, -3);
        Frames(300);
        Assert.Empty(All<GuardPlusBaton>());
        AssertHealth(4, Monster);
        Assert.Empty(All<StunBeam>());
    }

    [Fact]
    public void WrongDogChasesTheFurthestPlayerBitesAndRetargets()
    {
        WrongDog dog = Level<WrongDog>(16, 8);
        Assert.Equal(Monster, dog.target);
        Assert.Equal(dog.biteClip, dog.audioSource.played);
        Place(Child, 40, 40);
        Frames(100);
        Assert.Equal(Monster, dog.target);
        Frames(110);
        Assert.Equal(Child, dog.target);
        Place(dog, 0.9f, 0);
        Frames(1);
        AssertHealth(4, Monster);
        Assert.True(dog.animator.parameters["Bite"]);
    }

    [Fact]
    public void WrongManChasesTheChildAndHitsOnceASecond()
    {
        WrongMan man = Level<WrongMan>(0.9f, 2);
        Frames(45);
        Assert.Equal(Child, man.target);
        AssertHealth(2, Child);
        Assert.True(man.animator.parameters["isAttacking"]);
        Frames(10);
        AssertHealth(1, Child);
    }

    [Fact]
    public void BothPlayersInTheWinZoneUnlockTheNextLevel()
    {
        Load("Level1");
        Place(Monster, -1, 12);
        Frames(1);
        Assert.True(Monster.inWinZone);
        Place(Monster, -1, 0);
        Frames(1);
        Assert.False(Monster.inWinZone);
        Place(Monster, -1, 12);
        Place(Child, 1, 12);
        Frames(1);
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(1, GameManager.maximumUnlockedLevel);
    }

    [Fact]
    public void NearestAndFurthestPlayer()
    {
        Load("Level1");
        Transform zone = One<WinZone>().transform;
        Assert.Equal(Child, GameManager.NearestPlayer(zone));
        Assert.Equal(Monster, GameManager.FurthestPlayer(zone));
        Place(zone, 0, -5);
        Assert.Equal(Monster, GameManager.NearestPlayer(zone));
        Assert.Equal(Child, GameManager.FurthestPlayer(zone));
    }
}
