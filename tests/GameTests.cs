using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the start's scene. At y 300, x 100 and 250 are above the red and blue cube, 550 and 700 the boxes.
public class GameTests
{
    static readonly string[] RedInRedBox = { "100 300", "100 300 click", "wait 2", "550 300", "550 300 click", "wait 2", "wait 1" };
    static readonly string[] PlaceBoth = RedInRedBox.Concat(new[] { "250 300", "250 300 click", "wait 2", "700 300", "700 300 click", "wait 3" }).ToArray();

    static string[] Play(params string[] lines)
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader(string.Join("\n", lines)));
        Program.Main();
        return output.ToString().Split('\n').Where(line => line.Contains(" | ")).ToArray();
    }

    [Fact] // Fails if the gripper stays put or follows at another depth.
    public void GripperFollowsTheMouse() =>
        Assert.StartsWith("(0.14, -0.17, 0.50)", Play("100 300", "550 120")[1]);

    [Fact] // Fails if a click does not lower the gripper 0.2 and bring it back, or is taken while it moves.
    public void ClickLowersAndRaisesTheGripper()
    {
        string[] screen = Play("400 300", "400 300 click", "wait 1", "500 300 click", "500 300 click", "wait 0.8", "500 300");
        Assert.StartsWith("(0.00, -0.20", screen[2]);
        Assert.StartsWith("(0.00, 0.00", screen[5]);
        Assert.StartsWith("(0.10, 0.00", screen[6]);
    }

    [Fact] // Fails if a following gripper grabs, or a lowered one does not take the cube.
    public void LoweredGripperGrabsACube()
    {
        Assert.Contains("nothing", Play("100 92", "100 300", "100 300 click", "wait 2")[1]);
        var cube = Object.FindObjectOfType<Gripper>().transform.GetChild(0).GetComponent<Rigidbody>();
        Assert.True(cube.isKinematic);
        Assert.False(cube.useGravity);
    }

    [Fact] // Fails if a held cube is kept over a box, or a gripper holding nothing drops.
    public void LoweredGripperDropsTheCubeInABox()
    {
        Play(new[] { "700 300", "700 300 click", "wait 2" }.Concat(RedInRedBox[..6]).ToArray());
        Assert.False(Object.FindObjectOfType<Gripper>().GetComponent<BoxCollider>().isTrigger);
        var cube = Object.FindObjectOfType<Rigidbody>();
        Assert.Null(cube.transform.parent);
        Assert.True(cube.useGravity);
        Assert.False(cube.isKinematic);
    }

    [Fact] // Fails if a point comes before 2 s, never, or for a cube in the other colour's box.
    public void CubeInItsBoxScoresAfterTwoSeconds()
    {
        string[] screen = Play(RedInRedBox.Concat(new[] { "250 300", "250 300 click", "wait 2", "550 300", "550 300 click", "wait 3" }).ToArray());
        Assert.EndsWith("Score: 0", screen[5]);
        Assert.EndsWith("Score: 1", screen[6]);
        Assert.EndsWith("Score: 1", screen[12]);
    }

    [Fact] // Fails if both cubes placed do not end the session, or the gripper still follows.
    public void BothCubesPlacedCompleteTheSession() =>
        Assert.Equal("(0.29, 0.00, 0.50) holds nothing | Session Completed! [Restart]", Play(PlaceBoth.Append("400 200").ToArray()).Last());

    [Fact] // Fails if Restart keeps the score or the moved cubes.
    public void RestartReloadsTheScene()
    {
        Assert.EndsWith("| Score: 0", Play(PlaceBoth.Append("restart").ToArray()).Last());
        Assert.Equal("(-0.29, -0.20, 0.50)", Object.FindObjectOfType<Rigidbody>().transform.position.ToString());
    }
}
