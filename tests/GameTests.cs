/*
 * Checks gameplay through the engine stub. Each test rebuilds the scene, lifts the player clear of
 * the spawned objects and runs one frame, then sets input, moves objects or runs frames, and
 * asserts on rotations, positions, velocities and counts.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly playerController player;

    public GameTests()
    {
        player = Example.Build();
        player.transform.position = Vector3.up * 5; // out of the spawns' reach
        Run(1);
    }

    static void Run(int frames) { for (int i = 0; i < frames; i++) Engine.Frame(1 / 60f); }

    static T[] All<T>() => Object.FindObjectsOfType<T>();

    /// <summary>
    /// Parks the object 5 units below the player for a frame so the pair stops touching, then
    /// places it 0.5 below, so the next frame sees a new contact and sends its enter message.
    /// </summary>
    void Touch(Component other)
    {
        other.transform.position = new Vector3();
        Run(1);
        other.transform.position = Vector3.up * 4.5f;
        Run(1);
    }

    [Fact]
    public void HorizontalTurnsTheView()
    {
        Input.axes["Horizontal"] = -1;
        Run(60);
        // With speed 90 from Build, one second of full left input must reach -90 degrees, to two
        // decimals.
        Assert.Equal(-90, GameObject.Find("focal point").transform.rotation.y, 2);
    }

    [Fact]
    public void VerticalRollsTheBallAlongTheTurnedView()
    {
        GameObject.Find("focal point").transform.Rotate(0, 90, 0);
        Input.axes["Vertical"] = 1;
        Run(60);
        var p = player.transform.position;
        // At 90 degrees the view's forward is (1, 0, 0), so the ball must move along +x with z
        // near zero, and the indicator must stay within 0.1 of it.
        Assert.True(p.x > 2 && p.z * p.z < 1e-6 && (p - player.powerupindicator.transform.position).magnitude < 0.1f);
    }

    [Fact]
    public void APickupGivesThePowerUpForSevenSeconds()
    {
        Touch(All<powerupRotation>()[0]);
        Assert.Empty(All<powerupRotation>());
        Run(6 * 60);
        Assert.True(player.powerup && player.powerupindicator.activeSelf);
        Run(60);
        Assert.False(player.powerup || player.powerupindicator.activeSelf);
    }

    [Fact]
    public void OnlyThePoweredBallKnocksAnEnemyAway()
    {
        var enemy = All<enemy>()[0].GetComponent<Rigidbody>();
        Touch(enemy);
        Assert.True(enemy.velocity.magnitude < 1);
        player.powerup = true;
        Touch(enemy);
        // The enemy sits straight below the player, so being knocked away shows as a strong
        // negative y velocity.
        Assert.True(enemy.velocity.y < -9);
    }

    [Fact]
    public void AnEnemyChasesThePlayerAndFallsOut()
    {
        var enemy = All<enemy>()[0];
        enemy.transform.position = new Vector3();
        Run(60);
        // From the origin the player is straight up along +y, so a chase shows as a y velocity
        // near 3.
        Assert.Equal(3, enemy.GetComponent<Rigidbody>().velocity.y, 1);
        enemy.transform.position = Vector3.up * -11;
        Run(1);
        Assert.DoesNotContain(enemy, All<enemy>());
    }

    [Fact]
    public void EachClearedWaveBringsOneEnemyMoreAndAPickup()
    {
        Object.Destroy(Assert.Single(All<enemy>()).gameObject);
        Run(1);
        Assert.Equal((2, 2), (All<enemy>().Length, All<powerupRotation>().Length));
    }

    [Fact]
    public void ThePickupTurnsFiveDegreesAFrame()
    {
        Run(2);
        // Expects 5 degrees for each of the two frames run here.
        Assert.Equal(10, All<powerupRotation>()[0].transform.rotation.y);
    }
}
