// Does the editor's part: sets the scene's objects up in code, then plays the game from typed
// lines of "horizontal vertical mouseX mouseY seconds".
using System;
using System.Globalization;
using UnityEngine;

const float FrameTime = 0.02f;

GameObject Boxed(GameObject gameObject, Vector3 size, bool trigger)
{
    Collider box = gameObject.AddComponent<Collider>();
    box.size = size;
    box.isTrigger = trigger;
    return gameObject;
}

// A prefab: a blank placeholder kept out of play, which Instantiate copies into the scene.
GameObject Prefab(string tag)
{
    GameObject prefab = new GameObject { tag = tag };
    UnityEngine.Object.Destroy(prefab);
    return prefab;
}

WorldController level = new GameObject().AddComponent<WorldController>();
// The wall's length lies along x and its height along z: WorldController stands it up.
level.wall = Boxed(Prefab("Wall"), new Vector3(1, 0.1f, 2.4f), false);
level.door = Prefab("Door");
level.plane = Prefab("Plane");
level.pills = Boxed(Prefab("Pills"), new Vector3(0.3f, 0.3f, 0.3f), true);
level.pills.AddComponent<PillController>();

new GameObject().AddComponent<AudioController>().sounds = new[]
{
    new Sound { name = "footstep", clip = new AudioClip { name = "footstep" } },
    new Sound { name = "pickup", clip = new AudioClip { name = "pickup" } },
};

// Layer 2 is the one the monster's line of sight passes through.
GameObject player = new GameObject { tag = "Player", layer = 2 };
player.transform.position = new Vector3(1, 1, 1);
PlayerController playerController = player.AddComponent<PlayerController>();
playerController.controller = player.AddComponent<CharacterController>();
playerController.controller.size = new Vector3(0.5f, 1.8f, 0.5f);

GameObject view = new GameObject();
CameraController look = view.AddComponent<CameraController>();
look.camera = view.AddComponent<Camera>();
look.playerBody = player.transform;

GameObject monster = Boxed(new GameObject { tag = "Monster" }, new Vector3(0.6f, 0.6f, 1.4f), true);
monster.AddComponent<MonsterController>().player = player;

string[] axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };
Host.Frame(FrameTime);
string line;
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float[] values = Array.ConvertAll(words, w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN);
    if (values.Length != 5 || Array.Exists(values, float.IsNaN))
    {
        Console.WriteLine("Type: horizontal vertical mouseX mouseY seconds");
        continue;
    }
    for (int i = 0; i < axes.Length; i++)
    {
        Host.SetAxis(axes[i], values[i]);
    }
    for (int frame = (int)Math.Round(values[4] / FrameTime); frame > 0 && Application.isPlaying; frame--)
    {
        Host.Frame(FrameTime);
    }
    Console.WriteLine($"Player at {player.transform.position} facing {(player.transform.eulerAngles.y % 360 + 360) % 360:F0} degrees, pitch {view.transform.eulerAngles.x:F0}; pills {playerController.pillCount}; monster at {monster.transform.position}");
}
