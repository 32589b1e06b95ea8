// Reads one frame a line from standard input: the keys pressed (c, f, p, r, escape, w, a, s, d) and
// at most one object's name to touch, or "wait N" for N seconds of empty frames. After each line it
// prints what the player would see. It stops when the input ends or Escape quits.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scene scene = new Scene();
bool quit = false;
Application.quitting += () => quit = true;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "wait")
    {
        scene.Wait(float.Parse(words[1]));
    }
    else
    {
        scene.Frame(1f / 60, words.FirstOrDefault(w => GameObject.Find(w) != null), words);
    }

    Console.WriteLine($"player {scene.player.transform.position}"
        + $" | lines: {string.Join(" ", new[] { "Cheat_line", "Cheat_line2" }.Where(n => GameObject.Find(n).GetComponent<LineRenderer>().enabled))}"
        + $" | shown: {string.Join(" ", new[] { "EndingText", "End", "Dynamite" }.Where(n => GameObject.Find(n).transform.localScale.x > 0))}"
        + $" | ball gravity: {(GameObject.Find("Ball").GetComponent<Rigidbody>().useGravity ? "on" : "off")}"
        + $" | opened: {string.Join(" ", Enumerable.Range(1, 6).Where(i => GameObject.Find("Mystery_box_" + i).transform.position.y == -200))}"
        + string.Concat(Enumerable.Range(1, 6).Select(i => (i, t: GameObject.Find("Event" + i).GetComponent<Text>().text))
            .Where(e => e.t.Trim() != "").Select(e => $" | Event{e.i}: {e.t.Replace("\n", " ")}")));
}
