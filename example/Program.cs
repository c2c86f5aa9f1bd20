// The start: does the Unity player's part. It builds the "Pick&Place" scene in code, registers it,
// loads it and plays it from lines typed on standard input, printing one screen line after each.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        SceneManager.scenes["Pick&Place"] = BuildScene;
        SceneManager.LoadScene("Pick&Place");
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "wait")
                for (int frames = (int)System.Math.Round(float.Parse(words[1]) * 10); frames > 0; frames--) PlayerLoop.Frame(0.1f);
            else
            {
                // The Restart button is found only while it shows.
                if (words[0] == "restart") Object.FindObjectOfType<Button>()?.onClick.Invoke();
                else Input.mousePosition = new(float.Parse(words[0]), float.Parse(words[1]), 0);
                Input.leftButtonDown = words[^1] == "click";
                PlayerLoop.Frame(0.1f);
                Input.leftButtonDown = false;
            }
            Transform gripper = Object.FindObjectOfType<Gripper>().transform;
            ScoreManager score = Object.FindObjectOfType<ScoreManager>();
            System.Console.WriteLine($"{gripper.position} holds {(gripper.childCount > 0 ? gripper.GetChild(0).gameObject.name : "nothing")} | "
                + score.GetComponent<Text>().text + (score.Restart.gameObject.activeSelf ? " [Restart]" : ""));
        }
    }

    static void BuildScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject gripper = Place("Gripper", 0, 0, true);
        gripper.AddComponent<FollowCursor>();
        gripper.AddComponent<Gripper>();
        var score = new GameObject("Score");
        score.AddComponent<Text>();
        ScoreManager manager = score.AddComponent<ScoreManager>();
        manager.NumbersOfCubes = 2;
        manager.Restart = new GameObject("Restart").AddComponent<Button>();
        // The cubes rest 0.2 below the plane the gripper follows in, the boxes beside them.
        foreach (bool red in new[] { true, false })
        {
            string colour = red ? "red" : "blue";
            Place(colour + "Cube", red ? -0.29f : -0.14f, -0.2f, false).AddComponent<Rigidbody>();
            BoxScript box = Place(colour + "Box", red ? 0.14f : 0.29f, -0.2f, true).AddComponent<BoxScript>();
            box.Red = red;
            box.Score = score;
        }
    }

    // An object named and tagged alike, 0.5 in front of the camera, with a box collider of side 0.1.
    static GameObject Place(string name, float x, float y, bool trigger)
    {
        var thing = new GameObject(name) { tag = name };
        thing.transform.position = new(x, y, 0.5f);
        BoxCollider collider = thing.AddComponent<BoxCollider>();
        collider.isTrigger = trigger;
        collider.size = new(0.1f, 0.1f, 0.1f);
        return thing;
    }
}
