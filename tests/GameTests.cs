using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void WinZoneTriggerSetsInWinZone()
    {
        Engine.Reset();
        GameObject zone = new GameObject("WinZone");
        zone.AddComponent<WinZone>();
        zone.AddComponent<Collider2D>().isTrigger = true;
        GameObject child = new GameObject("Child");
        Player player = child.AddComponent<Player>();
        player.rb = child.AddComponent<Rigidbody2D>();
        child.AddComponent<Collider2D>();
        child.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        Assert.False(player.inWinZone);
        child.transform.position = new Vector3(0.5f, 0, 0);
        Engine.Frame();
        Assert.True(player.inWinZone);
    }
}
