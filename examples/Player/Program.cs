// The host's part of the Unity player: it makes the first scene's root object, GameUIRoot (NGUI's UI root),
// with what that scene held (Launcher; its child Camera with Camera and UICamera), then runs frames at a fixed
// delta until Application.Quit or the end of standard input, where it calls Application.Quit as the player
// closing. A line typed on standard input names a GameObject (its name or path) to tap with the OnClick
// message, as NGUI would: only where no disabled collider stops it; an empty line prints the live objects
// and their labels.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    const float FrameDelta = 1f / 60f;

    public static void Main()
    {
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };

        FrameLoop.Reset();
        var root = new GameObject("GameUIRoot");
        root.AddComponent(typeof(Launcher));
        var camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent(typeof(Camera));
        camera.AddComponent(typeof(UICamera));
        reader.Start();

        while (!FrameLoop.QuitRequested)
        {
            FrameLoop.RunFrame(FrameDelta);
            string line;
            if (lines.TryTake(out line))
            {
                if (line.Trim().Length == 0)
                    PrintScreen();
                else
                    Tap(line.Trim());
            }
            else if (lines.IsCompleted)
            {
                Application.Quit();
                break;
            }
            Thread.Sleep((int)(FrameDelta * 1000));
        }
    }

    static void Tap(string path)
    {
        // screens are instantiated from prefabs, so their names carry Unity's "(Clone)": a path may leave it out
        GameObject go = FrameLoop.LiveObjects().FirstOrDefault(g => g.activeInHierarchy
            && (g.GetComponent<Collider>() == null || g.GetComponent<Collider>().enabled)
            && (PathOf(g) == path || PathOf(g).EndsWith("/" + path) || PathOf(g).Replace("(Clone)", "") == path
                || PathOf(g).Replace("(Clone)", "").EndsWith("/" + path)));
        if (go == null)
        {
            Console.WriteLine("[Player] nothing named " + path);
            return;
        }
        Console.WriteLine("[Player] tap " + PathOf(go));
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    static void PrintScreen()
    {
        var roots = FrameLoop.LiveObjects().Where(g => g.transform.parent == null)
            .OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
        foreach (var r in roots)
        {
            Console.WriteLine((r.activeInHierarchy ? "" : "(inactive) ") + r.name);
            if (!r.activeInHierarchy)
                continue;
            foreach (var t in r.GetComponentsInChildren<Transform>())
            {
                if (t == r.transform)
                    continue;
                var label = t.GetComponent<UILabel>();
                Console.WriteLine("  " + PathOf(t.gameObject) + (label != null && !string.IsNullOrEmpty(label.text) ? ": " + label.text : ""));
            }
        }
    }

    static string PathOf(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent)
            path = t.name + "/" + path;
        return path;
    }
}
