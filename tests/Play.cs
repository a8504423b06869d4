using System;
using System.IO;
using System.Linq;
using Xunit;

// the stand-in's engine is one per process, so the tests take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // runs the example's SCENE on the typed commands, with Random fixed, and returns what it printed
    public static string Run(int scene, string commands, int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Program.Run(scene, new StringReader(commands));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Exception", printed.ToString());
        return printed.ToString();
    }

    // what each `show` printed, starting with the scene's name
    public static string[] Shows(string printed) => printed.Split("scene ").Skip(1).ToArray();

    // what a show printed of the object named NAME
    public static string Shown(string show, string name) => show.Split('\n').Last(line => line.StartsWith(name + " ["));

    public static string Repeat(string commands, int times) => string.Concat(Enumerable.Repeat(commands, times));
}
