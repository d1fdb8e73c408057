/*
 * Base for the tests: each starts on an emptied static scene, places objects through the helpers
 * and steps the host with Run in 0.02 s frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test sets its objects up on an empty scene and runs the host's frames.
public abstract class SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each one starts from an empty scene.
    /// </summary>
    protected SceneTest() => Host.Clear();

    protected static void Run(float seconds)
    {
        // Rounds to whole frames: 1.1 s gives 55 frames and 5.9 s gives 295.
        for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--)
        {
            Host.Frame(0.02f);
        }
    }

    protected static T Add<T>(Vector3 position, string tag = "Untagged") where T : Component, new()
    {
        GameObject gameObject = new GameObject { tag = tag };
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }

    protected static Collider Box(Vector3 position, Vector3 size, bool trigger = false, string tag = "Untagged")
    {
        Collider box = Add<Collider>(position, tag);
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    protected static Sound[] Sounds(params string[] names)
    {
        Sound[] sounds = names.Select(name => new Sound { name = name, clip = new AudioClip { name = name } }).ToArray();
        Add<AudioController>(new Vector3()).sounds = sounds;
        return sounds;
    }

    protected static PlayerController Player(Vector3 position)
    {
        PlayerController player = Add<PlayerController>(position, "Player");
        // Layer 2 is left out of Physics.DefaultRaycastLayers, so a Linecast with that mask passes
        // over the player's own box.
        player.gameObject.layer = 2;
        player.controller = player.gameObject.AddComponent<CharacterController>();
        player.controller.size = new Vector3(0.5f, 1.8f, 0.5f);
        return player;
    }
}
