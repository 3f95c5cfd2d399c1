using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the Unity player's part. It puts the boot scene's objects (GameCenter with the
/// HUD pieces, Resources/Boot) into the scene and runs the player loop, which adds
/// `open GUITYPE [SUBGUITYPE]` for the main screen's buttons.
/// </summary>
public static class Launcher
{
    public static GameObject Boot()
    {
        PlayerLoop.Commands["open"] = Open;
        return UnityEngine.Object.Instantiate(Resources.Load("Boot")) as GameObject;
    }

    static void Open(string[] args)
    {
        GUIType type;
        SubGUIType subType = SubGUIType.NONE;
        if (args.Length == 0 || !Enum.TryParse(args[0], true, out type) || (args.Length > 1 && !Enum.TryParse(args[1], true, out subType)))
        {
            Console.WriteLine("usage: open GUITYPE [SUBGUITYPE], GUITYPE one of " + string.Join(" ", Enum.GetNames(typeof(GUIType))));
            return;
        }
        GameCenter.uIMng.SwitchToUI(type, subType, GUIType.NONE);
    }

    public static void Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        Console.InputEncoding = new UTF8Encoding(false);
        Boot();
        PlayerLoop.Run(Console.In, Console.Out);
    }
}
