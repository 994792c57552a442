using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts a level through the start and types commands into it, as buttons, keys and triggers do.
static class Play
{
    public static Gameplay_Script_Handler Level(int level, params string[] lines)
    {
        Host.Start(level);
        Run(lines);
        return Gameplay_Script_Handler.gsh;
    }

    // A command that cannot run is shown as "'line': message"; none may.
    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
        Assert.DoesNotContain(FrameLoop.shown, shown => shown.Contains("] '"));
    }

    public static int Count(string text)
    {
        return FrameLoop.shown.Count(line => line.EndsWith(text));
    }

    // A dialog's text stands at child 1, child 0, where the handler writes it.
    public static string DialogText(GameObject dialog)
    {
        return dialog.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
    }
}
