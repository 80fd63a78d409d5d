// The Unity player's part: makes a GameObject, adds the named GameWorld component, runs the frames
// through the engine stand-in's frame loop, then destroys it.
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static int Main(string[] a_args)
    {
        if (a_args.Length < 1)
        {
            Console.WriteLine("usage: Player <GameWorld class> [frames]");
            return 2;
        }
        // Searches the assembly that defines cs.GameWorld, first by the name as given and then
        // with "cs." in front, so "Foo" also finds "cs.Foo".
        Type type = typeof(cs.GameWorld).Assembly.GetType(a_args[0]) ?? typeof(cs.GameWorld).Assembly.GetType("cs." + a_args[0]);
        // Must be GameWorld or derive from it. Usage errors return 2.
        if (type == null || !typeof(cs.GameWorld).IsAssignableFrom(type))
        {
            Console.WriteLine("no GameWorld class named " + a_args[0]);
            return 2;
        }
        // Defaults to 60 frames; a non-numeric count throws from int.Parse.
        int frames = a_args.Length > 1 ? int.Parse(a_args[1]) : 60;

        string dir = AppContext.BaseDirectory;
        // Climbs from the program's folder to the first folder holding Game.csproj; if none is
        // found, the working directory is used.
        while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        Application.dataPath = Path.Combine(dir ?? Directory.GetCurrentDirectory(), "Assets");

        GameObject world = new GameObject(type.Name);
        world.AddComponent(type);
        for (int i = 0; i < frames; i++)
        {
            // A fixed step, not wall time: a targetFrameRate of 30 gives 1/30 s per frame, and
            // zero or below gives 1/60 s.
            FrameLoop.RunFrame(Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60f);
        }
        Object.Destroy(world);
        Console.WriteLine("{0}: {1} frames run", type.Name, frames);
        return 0;
    }
}
