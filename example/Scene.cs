// Does the Unity engine's part for the six scripts: builds in code the objects that they look up,
// sends Start to every script once all objects exist, then runs frames as Unity does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    List<GameObject> objects = new List<GameObject>();
    public GameObject player;

    public Scene()
    {
        Add("Cheat_line").AddComponent<LineRenderer>();
        Add("Cheat_line2").AddComponent<LineRenderer>();
        foreach (string sound in new[] { "GtaSa", "Nope", "PlantBomb", "BombSound" })
        {
            Add(sound).AddComponent<AudioSource>();
        }
        for (int i = 1; i <= 6; i++)
        {
            Add("Event" + i).AddComponent<Text>();
        }
        Add("EndingText");
        Add("End", "END", new Vector3(60, 1, 30));
        Add("Dynamite", "DY", new Vector3(20, 0, 0));
        // Each box at the spot where Ending puts it back.
        Add("Mystery_box_1", "BC1", new Vector3(-32f, 0.3f, 23f));
        Add("Mystery_box_2", "BC2", new Vector3(47f, 0.5f, 11f));
        Add("Mystery_box_3", "BC3", new Vector3(-11.5f, 0.5f, 5.5f));
        Add("Mystery_box_4", "BC4", new Vector3(-49.5f, 0.3f, 0));
        Add("Mystery_box_5", "BC5", new Vector3(-46f, 0.3f, -10f));
        Add("Mystery_box_6", "BC6", new Vector3(7.45f, 0.3f, -20.5f));
        Add("Trap", "TRAP", new Vector3(30, 0, -5));
        Rigidbody ball = Add("Ball", "Untagged", new Vector3(0, 10, 40)).AddComponent<Rigidbody>();
        Add("BallZone", "Untagged", new Vector3(0, 0, 40)).AddComponent<BallDropScript>().ball = ball;

        player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(-42, 1, 18); // the respawn point
        player.AddComponent<CharacterController>();
        player.AddComponent<CheatMode>();
        player.AddComponent<Ending>();
        player.AddComponent<OtherEvent>();
        player.AddComponent<RandomEvent>();
        player.AddComponent<exit_but>();
        objects.Add(player);

        foreach (GameObject o in objects)
        {
            o.SendMessage("Start");
        }
    }

    GameObject Add(string name, string tag = "Untagged", Vector3 position = default)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        o.AddComponent<Collider>();
        objects.Add(o);
        return o;
    }

    // One frame: the keys are down on this frame only; w, a, s, d feed the axes. Touching an object
    // puts the player there, and its contacts come before Update.
    public void Frame(float deltaTime, string touch = null, params string[] keys)
    {
        Time.deltaTime = deltaTime;
        Input.keys = new HashSet<string>(keys);
        Input.axes["Horizontal"] = (keys.Contains("d") ? 1 : 0) - (keys.Contains("a") ? 1 : 0);
        Input.axes["Vertical"] = (keys.Contains("w") ? 1 : 0) - (keys.Contains("s") ? 1 : 0);
        if (touch != null)
        {
            GameObject other = GameObject.Find(touch);
            player.transform.position = other.transform.position;
            player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
            other.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            player.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
        }
        foreach (GameObject o in objects)
        {
            o.SendMessage("Update");
        }
    }

    // Empty frames at 60 a second.
    public void Wait(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            Frame(1f / 60);
        }
    }
}
