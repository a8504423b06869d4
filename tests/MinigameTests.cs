/*
 * Drives scenes 2 through 7 with typed command scripts and checks the printed snapshots. Each test
 * passes Run a scene number and newline-separated commands such as press, axis, wait and show.
 * Shows then cuts the output at every "scene ", so index 0 is the first show, index 1 the second,
 * and so on. Shown picks the last snapshot line that starts with an object's name plus " [", so an
 * assertion reads that object's tag, active state, position, rotation or text. Run seeds Random
 * with 1 and fails on any printed Exception, which keeps the expected coordinates repeatable.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Play;

// jobs 11-17: the minigames, scenes 2-7
public class MinigameTests
{
    [Fact]
    public void ArrowThatHitsATargetRemovesBothAndScoresForPlayer1()
    {
        string[] shows = Shows(Run(2, "press Mouse0\nwait 0.5\nshow\nwait 3\nshow Start\n"));
        Assert.DoesNotContain("Target 1 [", shows[0]);
        Assert.DoesNotContain("Arrow(Clone)", shows[0]);
        Assert.Contains("Target 2 [Target] active", shows[0]);
        // Shown takes the last line for Player 1 Score, so the score is read from that object's
        // own line rather than from anywhere in the snapshot.
        Assert.EndsWith("text \"Player 1: 10\"", Shown(shows[0], "Player 1 Score"));
        Assert.Contains("Start Message [Untagged] active", shows[0]);
        Assert.Contains("Start Message [Untagged] inactive", shows[1]);
    }

    [Fact]
    public void CoinsScoreAndGoAndTheCameraTrailsThePlayer()
    {
        string[] shows = Shows(Run(3, "axis Horizontal 1\nwait 0.5\nshow\naxis Horizontal -1\naxis Mouse X 2\nwait 1\nshow\npress Space\nwait 0.2\nshow Player\nwait 2\nshow Player\n"));
        Assert.EndsWith("text \"Player 1: 10\"", Shown(shows[0], "Player 1 Score"));
        // The leading newline stops this from matching inside the Spinning Coin 1 line.
        Assert.DoesNotContain("\nCoin 1 [", shows[0]);
        // Only the start of the rotation is pinned, and the unescaped dots match any character.
        Assert.Matches(@"Spinning Coin 1 \[Untagged\] active \(-3.00, 0.00, 0.00\) \(46.50", shows[0]);
        Assert.Contains("Camera [Untagged] active (2.50, 0.50, 0.00)", shows[0]);
        Assert.DoesNotContain("Spinning Coin 1 [", shows[1]);
        Assert.Contains("label \"Score : 1\"", shows[1]);
        Assert.Contains("Camera [Untagged] active (-2.50, 0.50, 0.00) (0.00, 120.00, 0.00)", shows[1]);
        // The two free digits let the mid-jump height vary within 1.00 to 1.99.
        Assert.Matches(@"Player \[Player\] active \(-3.58, 1.\d\d, 0.00\)", shows[2]);
        // Two seconds later the player is back at y 0 and has moved 10 units, from x -3.58 to
        // -13.58.
        Assert.Contains("Player [Player] active (-13.58, 0.00, 0.00)", shows[3]);
    }

    [Fact]
    public void PiratePlunderWaterClimbsShipFiresAndEscapeLeaves()
    {
        string printed = Run(4, "wait 3.9\nshow Cannonball\nwait 0.6\nshow\nwait 24\nshow Water\npress Escape\nshow Nothing\n");
        string[] shows = Shows(printed);
        Assert.Empty(Regex.Matches(shows[0], "Cannonball"));
        // No cannonball exists at 3.9 seconds, but four clones exist 0.6 seconds later.
        Assert.Equal(4, Regex.Matches(shows[1], @"Cannonball\(Clone\)").Count);
        Assert.Contains("Player has died", printed);
        Assert.DoesNotContain("Player [", shows[1]);
        Assert.Contains("Map Camera [Untagged] active", shows[1]);
        // This counts across the whole output, not a single snapshot.
        Assert.Equal(14, Regex.Matches(printed, "Map has shrunk").Count);
        Assert.Contains("Water [Untagged] active (0.00, 3.85, 0.00)", shows[2]);
        // After Escape, the last snapshot's scene name is Main Board.
        Assert.StartsWith("Main Board", shows[3]);
    }

    [Fact]
    public void FirstPersonPlayerWalksRunsJumpsAndLooks()
    {
        string[] shows = Shows(Run(4, "axis Vertical 1\nwait 0.5\nshow Player\nhold LeftShift\nwait 0.5\nrelease LeftShift\naxis Vertical 0\npress Space\nwait 0.1\nshow\naxis Mouse X 1.5\naxis Mouse Y -30\nwait 0.5\nshow Player\n"));
        // Walking for 0.5 seconds ends at z 3.75.
        Assert.Contains("Player [Player] active (0.00, 0.00, 3.75)", shows[0]);
        Assert.Contains("cursor Locked", shows[0]);
        // The 0.8 plus any digit allows for jump height 0.1 seconds after Space.
        Assert.Matches(@"Player \[Player\] active \(0.00, 0.8\d, 9.50\)", shows[1]);
        Assert.EndsWith("audio playing", Shown(shows[1], "JumpSound"));
        Assert.EndsWith("(0.00, 90.00, 0.00)", Shown(shows[2], "Player"));
        // The camera takes the 45-degree pitch while sharing the body's 90-degree yaw.
        Assert.EndsWith("(45.00, 90.00, 0.00)", Shown(shows[2], "Player Camera"));
    }

    [Fact]
    public void YeetPushesThePlayerWaterTakesThePeopleAndTheZoneRestarts()
    {
        // The snapshots fall at 0.7, 2.0 and 2.5 seconds.
        string printed = Run(5, "wait 0.7\nshow\nwait 1.3\nshow\nwait 0.5\nshow\n");
        string[] shows = Shows(printed);
        // The newline requires Yeet to end its printed line.
        Assert.Contains("Yeet\n", printed);
        Assert.EndsWith("text \"40.0\"", Shown(shows[0], "Speedometer"));
        Assert.Contains("Camera [Untagged] active (0.00, 3.00, -2.00)", shows[0]);
        Assert.DoesNotContain("YeetPeople", shows[1]);
        Assert.Contains("Player [Player] active (0.00, 0.00, 56.00)", shows[1]);
        Assert.Contains("Player [Player] active (0.00, 0.00, 0.00)", shows[2]);
        // After the restart, two YeetPeople lines are present again.
        Assert.Equal(2, Regex.Matches(shows[2], "YeetPeople").Count);
    }

    [Fact]
    public void TargetHitsAddToTheScoreAndZonesShowTheirPopupForASecond()
    {
        // The three clicks call Manager methods before any time passes, and together they sum to
        // 16.
        string[] shows = Shows(Run(6, "click Manager RedTargetHit\nclick Manager YellowTargetHit\nclick Manager OrangeTargetHit\naxis Horizontal 1\nwait 0.45\nshow\nwait 1\nshow\n"));
        Assert.EndsWith("text \"Score: 16\"", Shown(shows[0], "Score"));
        Assert.Contains("Popup 1 [Untagged] active", shows[0]);
        Assert.Contains("Popup 2 [Untagged] inactive", shows[0]);
        // One second later Popup 1 is gone while Popup 2 shows.
        Assert.DoesNotContain("Popup 1", shows[1]);
        Assert.DoesNotContain("ShowScore 1", shows[1]);
        Assert.Contains("Popup 2 [Untagged] active", shows[1]);
        Assert.EndsWith("text \"Time: 1\"", Shown(shows[1], "Time"));
    }

    [Fact]
    public void PressedObjectIsCarriedInTheHandsAndDroppedOnRelease()
    {
        string[] shows = Shows(Run(7, "mouse down Crate1\naxis Horizontal 1\nwait 1\naxis Horizontal 0\nshow Crate1\nmouse up Crate1\nwait 1\nshow Crate1\n"));
        Assert.Contains("Crate1 [Untagged] active (5.00, 1.00, 1.00)", shows[0]);
        // Releasing drops the crate from y 1 to y 0 and leaves x and z unchanged.
        Assert.Contains("Crate1 [Untagged] active (5.00, 0.00, 1.00)", shows[1]);
    }
}
