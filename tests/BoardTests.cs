/*
 * Drives the menu and board scenes with scripts of commands: clicks on a named object's method,
 * key presses, timed waits and show requests. The tests then check the text that comes back. Run
 * takes the scene index, the script and, where a test needs fixed dice, a seed; Shows splits its
 * text into the shown blocks, Shown picks one object's line from a block, and Repeat builds
 * repeated command runs. Tests without a seed read the roll back from the Dice Value text instead
 * of assuming it. The board numbers in the asserts rest on nodes 2 apart along x, players starting
 * at z 0 and z 4, and health starting at 30.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Play;

// jobs 1-10: the main menu (scene 0) and the main board (scene 1)
public class BoardTests
{
    /// <summary>
    /// Clicking StartGame on the GameController spawns both players and opens round 1, so every
    /// board script begins with it.
    /// </summary>
    const string Start = "click GameController StartGame\n";
    // both players pass until round 10
    static readonly string ToRound10 = Repeat("press E\n", 18);

    [Fact]
    public void MenuSwitchesCanvasesPlaysAndQuits()
    {
        string[] shows = Shows(Run(0, "click UIController Customisation\nshow Canvas\nclick UIController Settings\nshow Canvas\nclick UIController MenuBack\nshow Canvas\nclick UIController QuitGame\nshow\n"));
        Assert.Equal(3, shows.Length);
        Assert.Contains("Canvas Customisation [Untagged] active", shows[0]);
        Assert.Contains("Canvas Main Menu [Untagged] inactive", shows[0]);
        Assert.Contains("Canvas Settings [Untagged] active", shows[1]);
        Assert.Contains("Canvas Customisation [Untagged] inactive", shows[1]);
        Assert.Contains("Canvas Main Menu [Untagged] active", shows[2]);
        Assert.Contains("Canvas Settings [Untagged] inactive", shows[2]);
        // A shown block begins with the loaded scene's name, so StartsWith Main Board checks that
        // StartGame from the menu loaded the board.
        Assert.StartsWith("Main Board", Shows(Run(0, "click UIController StartGame\nshow GameController\n"))[0]);
    }

    [Fact]
    public void VolumeSlidersSetTheMixerInDecibels()
    {
        string printed = Run(0, "click VolumeController SetLevelMaster 0.5\nclick VolumeController SetLevelMusic 0.1\nshow Nothing\n");
        // The mixer gets 20 times log10 of the slider value: 0.5 gives 20 × -0.301 = -6.02 dB, and
        // 0.1 gives 20 × -1 = -20.00 dB.
        Assert.Contains("mixer Master -6.02 dB", printed);
        Assert.Contains("mixer Music -20.00 dB", printed);
    }

    [Fact]
    public void KeysAndCallsLoadScenesAndTheSceneControllerStays()
    {
        // Alpha3 loads Coins by key and Minigame 7 loads Pick Up by call; the SceneController line
        // in every block shows the same controller carried through each load.
        string[] shows = Shows(Run(0, "press Alpha3\nshow Scene\nclick SceneController Minigame 7\nshow Scene\nclick SceneController LoadMainBoard\nshow Scene\n"));
        Assert.StartsWith("Coins", shows[0]);
        Assert.StartsWith("Pick Up", shows[1]);
        Assert.StartsWith("Main Board", shows[2]);
        Assert.All(shows, show => Assert.Contains("SceneController [Untagged] active", show));
    }

    [Fact]
    public void StartGameSpawnsThePlayersAndStartsRoundOne()
    {
        string show = Shows(Run(1, Start + "wait 1\nshow\n"))[0];
        Assert.Contains("Player 1(Clone) [Player 1] active (0.00, 1.00, 0.00)", show);
        Assert.Contains("Player 2(Clone) [Player 2] active (0.00, 1.00, 4.00)", show);
        // Both players start at 30 health, which later fire damage counts down from.
        Assert.EndsWith("slider 30", Shown(show, "Health Bar 1"));
        Assert.EndsWith("slider 30", Shown(show, "Health Bar 2"));
        Assert.EndsWith("text \"30\"", Shown(show, "Health 2"));
        Assert.EndsWith("text \"Player 1's turn\"", Shown(show, "Current Player"));
        Assert.EndsWith("text \"1\"", Shown(show, "Current Turn"));
        // Round 1 leaves 9 rounds until round 10, where disasters begin.
        Assert.EndsWith("text \"9\"", Shown(show, "Turns Until Disaster"));
        Assert.EndsWith("text \"Time left: 58.98\"", Shown(show, "Turn Timer"));
    }

    [Fact]
    public void KeyButtonAndTimerPassTheTurnAndTheCameraFollows()
    {
        string[] shows = Shows(Run(1, Start + "press E\nwait 0.1\nshow\nclick GameController EndTurnWrapper\nwait 0.1\nshow\nwait 61\nshow Current\n"));
        Assert.EndsWith("text \"Player 2's turn\"", Shown(shows[0], "Current Player"));
        // The camera sits 5 above and 10 behind the current player: player 2 at (0, 1, 4) gives
        // (0, 6, -6), and player 1 at (0, 1, 0) gives (0, 6, -10).
        Assert.Contains("Main Camera [MainCamera] active (0.00, 6.00, -6.00)", shows[0]);
        Assert.EndsWith("text \"Player 1's turn\"", Shown(shows[1], "Current Player"));
        Assert.EndsWith("text \"2\"", Shown(shows[1], "Current Turn"));
        Assert.Contains("Main Camera [MainCamera] active (0.00, 6.00, -10.00)", shows[1]);
        // The timer starts near 60 seconds, so wait 61 runs out player 1's turn in round 2 and
        // passes it to player 2.
        Assert.EndsWith("text \"Player 2's turn\"", Shown(shows[2], "Current Player"));
    }

    [Fact]
    public void EscapePausesAndResumesGameTime()
    {
        string[] shows = Shows(Run(1, Start + "press Escape\nwait 1\nshow Turn Timer\npress Escape\nwait 1\nshow Turn Timer\n"));
        // Only the unpaused second counts down: the reading drops from 59.97 to 58.97, exactly the
        // 1.00 of the second wait.
        Assert.EndsWith("text \"Time left: 59.97\"", Shown(shows[0], "Turn Timer"));
        Assert.EndsWith("text \"Time left: 58.97\"", Shown(shows[1], "Turn Timer"));
    }

    [Fact]
    public void RollWalksThatManyNodesAndTheLastNodeEndsTheGame()
    {
        string show = Shows(Run(1, Start + "press T\nwait 3\nshow\n"))[0];
        // Nodes lie 2 apart along x, so a roll of 4 leaves player 1 at x 8; reading the roll from
        // Dice Value makes the check hold for any roll.
        int rolled = int.Parse(Regex.Match(Shown(show, "Dice Value"), "Dice Rolled: (\\d)").Groups[1].Value);
        Assert.EndsWith("image Dice " + rolled, Shown(show, "Dice"));
        Assert.Contains($"Player 1(Clone) [Player 1] active ({2 * rolled}.00, 1.00, 0.00)", show);

        // Fourteen rounds of roll and pass; x 78 is the last node, 39 steps of 2 from the start.
        string printed = Run(1, Start + Repeat("press T\nwait 3\npress E\npress E\n", 14) + "show\n");
        show = Shows(printed)[0];
        Assert.Contains("Player 1(Clone) [Player 1] inactive (78.00, 1.00, 0.00)", show);
        Assert.Contains("Win Screen 1 [Untagged] active", show);
        Assert.Contains("Player 1 has died", printed);
    }

    [Fact]
    public void PickUpEquipsOneWeaponATurnIntoTheRightContainer()
    {
        string printed = Run(1, Start + "press I\npress I\nshow\npress E\npress I\npress E\npress I\nshow\n");
        string[] shows = Shows(printed);
        Assert.Equal(3, Regex.Matches(printed, "Equipping the").Count);
        Assert.Matches(@"\n(Bomb|ThrowingKnife)\(Clone\) \[Weapon\] active \(0.00, 1.00, 1.00\)", shows[0]);
        // Player 1's container sits at z 1 (start z 0 plus 1) and player 2's at z 3 (start z 4
        // minus 1); each holds exactly one weapon.
        Assert.Single(Regex.Matches(shows[1], @"\(Clone\) \[Weapon\] active \(0.00, 1.00, 1.00\)"));
        Assert.Single(Regex.Matches(shows[1], @"\(Clone\) \[Weapon\] active \(0.00, 1.00, 3.00\)"));

        // With seed 5 the first roll lands where the run prints Weapon Pickup Tier 1.
        Assert.Contains("Weapon Pickup Tier 1", Run(1, Start + "press T\nwait 3\n", seed: 5));
    }

    [Fact]
    public void FireHitsTheOtherPlayerAndAKillShowsTheWinScreen()
    {
        // player 2 walks to x 10; then player 1 picks up and fires each round: bomb, knife, bomb, bomb
        string printed = Run(1, Start + "press E\npress T\nwait 3\npress E\n" + Repeat("press I\npress F\nwait 1\nshow\npress E\npress E\n", 4), seed: 2);
        string[] shows = Shows(printed);
        // Seed 2 gives player 2 a roll of 5, which walks it 5 nodes of 2 to x 10.
        Assert.Contains("Projectile target: Player 2(Clone) at: (10.00, 1.00, 4.00)", printed);
        Assert.Contains("Player 2 has 20 health remaining", printed);
        Assert.EndsWith("slider 20", Shown(shows[0], "Health Bar 2"));
        // After the first hit player 2 stands at x 8, one node back from x 10. Player 1's
        // container at z 1 is empty once its weapon is fired.
        Assert.Contains("Player 2(Clone) [Player 2] active (8.00, 1.00, 4.00)", shows[0]);
        Assert.DoesNotMatch(@"\[Weapon\] active \(0.00, 1.00, 1.00\)", shows[0]);
        // Health runs 30, then 20 after the bomb, 19 after the knife, then 9 and -1 after two more
        // bombs, where player 2 dies; a bomb takes 10 and a knife 1.
        Assert.Contains("Player 2 has 19 health remaining", printed);
        Assert.Contains("Player 2 has died! oof", printed);
        Assert.Contains("Win Screen 1 [Untagged] active", shows.Last());
        Assert.Contains("Win Screen 2 [Untagged] inactive", shows.Last());

        // player 1 walks; then player 2 picks up and fires each round: three bombs
        string show = Shows(Run(1, Start + "press T\nwait 3\npress E\n" + Repeat("press I\npress F\nwait 1\npress E\npress E\n", 3) + "show Win\n", seed: 11))[0];
        // With seed 11 three bombs take player 1 from 30 to 20, 10 and 0, so this time the second
        // win screen shows.
        Assert.Contains("Win Screen 1 [Untagged] inactive", show);
        Assert.Contains("Win Screen 2 [Untagged] active", show);
    }

    [Fact]
    public void DisastersRunFromRound10To13AndTheOceanHalvesTheRoll()
    {
        // Round 1 plus 16 presses (8 more rounds) reaches round 10. The first roll under seed 5 is
        // 3, leaving player 1 at x 6, which the Ocean check starts from.
        string printed = Run(1, Start + "press T\nwait 3\npress E\npress E\n" + Repeat("press E\n", 16) + "show\nwait 2.1\nshow Caution\npress T\nwait 3\nshow\n" + Repeat("press E\n", 6) + "show Disaster\n", seed: 5);
        string[] shows = Shows(printed);
        Assert.Contains("Entering Ocean", printed);
        Assert.Contains("Caution [Untagged] active", shows[0]);
        Assert.EndsWith("text \"Disaster in effect\"", Shown(shows[0], "Disaster State"));
        // wait 2.1 outlasts the Caution banner, so it is gone in the second block.
        Assert.Contains("Caution [Untagged] inactive", shows[1]);
        int rolled = int.Parse(Regex.Match(Shown(shows[2], "Dice Value"), "Dice Rolled: (\\d)").Groups[1].Value);
        // In the Ocean the roll is halved by integer division: a roll of 5 moves 2 nodes, from x 6
        // to x 10.
        Assert.Contains($"Player 1(Clone) [Player 1] active ({6 + 2 * (rolled / 2)}.00, 1.00, 0.00)", shows[2]);
        Assert.Contains("Environmental Disasters have ended", printed);
        Assert.EndsWith("text \"Turns until next disaster: \"", Shown(shows[3], "Disaster State"));
    }

    [Fact]
    public void InADisasterMountainMayCancelTheRollAndFirelandsBurnOnce()
    {
        // two rolls take player 1 into the Mountain (x 12) or the Firelands (x 14); round 10 rolls again
        string walk = Start + "press T\nwait 3\npress E\npress E\npress T\nwait 3\nshow Player 1\n" + Repeat("press E\n", 16) + "press T\nwait 3\nshow\n";
        // Under seed 15 the round 10 roll is 6, and player 1 moves 6 nodes, from x 12 to x 24.
        string[] shows = Shows(Run(1, walk, seed: 15));
        Assert.Contains("Player 1(Clone) [Player 1] active (12.00, 1.00, 0.00)", shows[0]);
        Assert.EndsWith("text \"Dice Rolled: 6\"", Shown(shows[1], "Dice Value"));
        Assert.Contains("Player 1(Clone) [Player 1] active (24.00, 1.00, 0.00)", shows[1]);
        // Under seed 28 the roll is also 6, but player 1 stays at x 12 because the Mountain
        // cancelled the roll.
        shows = Shows(Run(1, walk, seed: 28));
        Assert.EndsWith("text \"Dice Rolled: 6\"", Shown(shows[1], "Dice Value"));
        Assert.Contains("Player 1(Clone) [Player 1] active (12.00, 1.00, 0.00)", shows[1]);

        // Seed 7 stops player 1 at x 14 in the Firelands.
        string printed = Run(1, walk, seed: 7);
        shows = Shows(printed);
        Assert.Contains("Player 1(Clone) [Player 1] active (14.00, 1.00, 0.00)", shows[0]);
        // Exactly one Ignite line is printed across the whole run, and Health 1 reads 29, down
        // from 30.
        Assert.Single(Regex.Matches(printed, "Ignite rolled 2 for player: Player 1\\(Clone\\)"));
        Assert.EndsWith("text \"29\"", Shown(shows[1], "Health 1"));
    }
}
