/*
 * Runs the whole program once per Play call, typing commands into a redirected Console with seed 4
 * and matching the captured log. Frame numbers are read off the log: a click on frame 1 loads a
 * scene at the end of that frame, so its scripts start on frame 2 and the spawn test takes frame
 * minus one as the score. Each Play reuses the process-wide Console and the engine's static lists,
 * which Engine.Start clears before the run.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each job of shared/JOBS.md, typed into the start as a user would; seed 4 makes a coin at score 400.
public class JobTests
{
    static string Play(string input)
    {
        var output = new StringWriter();
        System.Console.SetIn(new StringReader(input));
        System.Console.SetOut(output);
        Program.Main(new[] { "4" });
        return output.ToString();
    }

    static string[] Found(string output, string pattern) =>
        Regex.Matches(output, pattern).Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void StartButtonLoadsTheStoryNinetyFramesLaterAndANamedSceneLoads()
    {
        // The click lands on frame 1 and wait 89 ends on frame 90, still Title; the empty line
        // makes frame 91, the one on which Story loads, ninety frames after the click.
        var output = Play("click Chacng_start\nwait 89\n\n");
        Assert.Contains("frame 90 | Title\n", output);
        Assert.Contains("91: scene 1 Story loaded", output);
        Assert.Contains("1: scene 2 Game loaded", Play("click ChangeScene_string Game\n"));
    }

    [Fact]
    public void TitleAnimationPlays() => Assert.Contains("1: TitleArt plays play", Play("click Moving\n"));

    [Fact]
    public void StoryStepsThroughEightStatesThenLoadsTheRun()
    {
        // Frames 2 to 13 are four rounds of three lines, and the last Space is frame 14; each
        // empty line lets the next Space count as a new press.
        var output = Play("click ChangeScene_string Story\n" + string.Concat(Enumerable.Repeat("Space\n\nclick Button\n", 4)) + "Space\n");
        Assert.Equal(Enumerable.Range(1, 8).Select(i => "main" + i), Found(output, @"Story plays (\w+)"));
        // Game was built at the end of frame 14, so both texts are still unset and print empty.
        Assert.EndsWith("14: scene 2 Game loaded\nframe 14 | Game |  | \n", output);
    }

    [Fact]
    public void RunShowsDistanceAndCoinsMakesABigFishAndEscapeQuits()
    {
        var output = Play("click ChangeScene_string Game\nwait 225\nEscape\nwait 5\n");
        Assert.Contains("226: made BigFish(Clone) at (12, -1, 0)\nframe 226 | Game | 22 M | 0 알 |", output);
        Assert.Contains("227: quit\nframe 227 ", output);
        Assert.DoesNotContain("frame 228", output);
    }

    [Fact]
    public void CopiesMoveLeftAndAreGoneTenSecondsAfterStart()
    {
        var output = Play("click ChangeScene_string Game\nwait 226\nwait 600\n");
        Assert.Contains("frame 227 | Game | 22 M | 0 알 | BigFish(Clone) (11.84, -1, 0)", output);
        // The copy is made on frame 226 and updated from 227; 227 plus 600 frames, ten seconds at
        // 60 a second, gives 827.
        Assert.Equal("827", Found(output, @"(\d+): BigFish\(Clone\) gone").First());
    }

    [Fact]
    public void PlayerJumpsOnceUntilItLandsSlidesAndSlidesOnTheButtonOnlyWhileThePointerIsDown()
    {
        var output = Play("click ChangeScene_string Game\nUpArrow\nDownArrow\nDownArrow\n\nclick SlideBtn\npress\nclick SlideBtn\nrelease\nclick SlideBtn\nUpArrow\nhit Untagged\nUpArrow\n");
        // UpArrow on frame 11 is ignored while airborne; hit Untagged on frame 12 lands the player
        // on Ground, so the UpArrow on frame 13 jumps again.
        Assert.Equal(new[] { "2", "13" }, Found(output, @"(\d+): force \(0, 8000\) on Player"));
        Assert.Equal(new[] { "character_jump", "sliding", "sliding", "character_run", "character_slide", "character_slide", "sliding", "character_slide", "character_jump" },
            Found(output, @"Player plays (\w+)"));
    }

    [Fact]
    public void CoinCountsAFishCostsAHeartTheThirdEndsTheRunAndOtherTagsCostNothing()
    {
        var output = Play("click ChangeScene_string Game\nwait 775\nhit Untagged\nhit coin\nhit fish\nhit fish\nhit fish\n");
        Assert.Contains("frame 777 | Game | 77 M | 0 알 |", output);
        Assert.Contains("778: Coin(Clone) gone\nframe 778 | Game | 77 M | 1 알 |", output);
        Assert.Equal(new[] { "779: Heart_three", "780: Heart_two", "781: Heart_one" }, Found(output, @"(\d+: Heart_\w+) gone"));
        Assert.EndsWith("781: scene 0 Title loaded\nframe 781 | Title\n", output);
    }

    [Fact]
    public void SpawnsFollowTheFrameRules()
    {
        var made = Regex.Matches(Play("click ChangeScene_string Game\nwait 3600\n"), @"(\d+): made (\w+)\(Clone\)")
            .Select(m => (score: int.Parse(m.Groups[1].Value) - 1, kind: m.Groups[2].Value)).ToList();
        var every = new[] { ("BigFish", 225), ("SmallFish", 450), ("Hanger", 1800), ("Frame", 775), ("Coin", 400) };
        Assert.All(made, m => Assert.Equal(0, m.score % every.First(e => e.Item1 == m.kind).Item2));
        // 225 and 775 share no multiple below 3600, so each non-coin score appears once, in frame
        // order.
        Assert.Equal(Enumerable.Range(1, 3600).Where(s => s % 225 == 0 || s % 775 == 0), made.Where(m => m.kind != "Coin").Select(m => m.score));
        Assert.Contains(made, m => m.kind == "SmallFish");
        Assert.Contains(made, m => m.kind == "Coin");
    }
}
