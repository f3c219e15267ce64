// The start: plays the scenes from typed lines of keys and a frame count, printing a status line after each.
using System;
using System.Linq;
using UnityEngine;

Scenes.Start();
string line;
while ((line = Console.ReadLine()) != null) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    KeyCode[] keys = null;
    try {
        keys = words[..^1].Select(Enum.Parse<KeyCode>).ToArray();
    } catch (ArgumentException) { }
    if (keys == null || !int.TryParse(words[^1], out int frames)) {
        Console.WriteLine("expected key names, then a frame count: e.g. Z LeftArrow 60 (keys: "
            + string.Join(" ", Enum.GetNames<KeyCode>()) + ")");
        continue;
    }
    for (int i = 0; i < frames; i++) Engine.Frame(keys);
    Console.WriteLine(Scenes.Status());
}
