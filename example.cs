#:project src/Scripts.csproj
// The host's part: the scene, then a frame and a line out per "mouseX mouseY [key ...]" in.
using UnityEngine;

var player = new GameObject { tag = "Player" };
var camera = new GameObject ();
camera.transform.parent = player.transform;
camera.AddComponent<_Camera> ();
var box = new GameObject { tag = "Time" };
box.AddComponent<_Time> ();
while (Console.ReadLine () is string line) {
    var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
    Input.mouseX = float.Parse (words[0]);
    Input.mouseY = float.Parse (words[1]);
    Input.keys = [.. words[2..].Select (Enum.Parse<KeyCode>)];
    // Stands in for physics.
    if (Time.timeScale > 0) {
        box.transform.localPosition += Vector3.up;
        box.transform.localRotation = Quaternion.AngleAxis (10, Vector3.up) * box.transform.localRotation;
    }
    Engine.Frame ();
    Console.WriteLine ($"player {player.transform.eulerAngles} camera {camera.transform.position} {camera.transform.eulerAngles} box {box.transform.position} {box.transform.eulerAngles}");
}
