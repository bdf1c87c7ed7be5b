/*
 * Builds the host's scene afresh for each test and drives frames with set mouse and key input,
 * checking the camera's position and angles and the box's height. Each frame first moves and turns
 * the box while time runs, as the host does, then runs one engine frame; Engine.Clear keeps the
 * static engine lists from carrying objects between tests.
 */
#:package xunit.v3@4.0.3
#:project ../src/Scripts.csproj
using UnityEngine;
using Xunit;

public class ScriptTests
{
    readonly GameObject player, camera, box;

    public ScriptTests ()
    {
        Engine.Clear ();
        player = new GameObject { tag = "Player" };
        camera = new GameObject ();
        camera.transform.parent = player.transform;
        camera.AddComponent<_Camera> ();
        box = new GameObject { tag = "Time" };
        box.AddComponent<_Time> ();
    }

    float Frame (float mouseX, float mouseY, params KeyCode[] keys)
    {
        (Input.mouseX, Input.mouseY, Input.keys) = (mouseX, mouseY, keys);
        if (Time.timeScale > 0) {
            box.transform.localPosition += Vector3.up;
            box.transform.localRotation = Quaternion.AngleAxis (10, Vector3.up) * box.transform.localRotation;
        }
        Engine.Frame ();
        return box.transform.position.y;
    }

    string Camera () => $"{camera.transform.position} {camera.transform.eulerAngles}";

    [Fact]
    public void FirstPersonLook ()
    {
        Frame (9, 30);
        Assert.Equal ("(0, 0, 0) (-89, 90, 0)", Camera ());
    }

    [Fact]
    public void ThirdPersonOrbit ()
    {
        Frame (9, 0);
        Frame (0, 0, KeyCode.C);
        Assert.Equal ("(-3, 2, 0) (0, 90, 0)", Camera ());
        Frame (9, 9);
        Assert.Equal ("(0, -0.7, 3.5) (-45, 180, 0)", Camera ());
        Frame (0, 0, KeyCode.C);
        // Leaving third person puts the camera back at the player's origin, facing as the player
        // does.
        Assert.Equal ($"(0, 0, 0) {player.transform.eulerAngles}", Camera ());
    }

    [Fact]
    public void Rewind ()
    {
        // The box is moved before the engine frame, so each returned height includes that frame's
        // step.
        Assert.Equal ([1, 2, 1, 1, 1, 2], new[] { Frame (0, 0), Frame (0, 0, KeyCode.R), Frame (0, 0, KeyCode.R), Frame (0, 0, KeyCode.R), Frame (0, 0, KeyCode.Space), Frame (0, 0) });
        Assert.Equal ("(0, 20, 0)", $"{box.transform.eulerAngles}");
    }
}
