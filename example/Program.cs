/*
 * Builds a scene of a dialog, a robot, a tagged crate, a sign holding a text and several rotating
 * objects, then reads standard input line by line. Each line is either a touch or part between the
 * robot and a named collider, or one 0.25 s frame whose words are the pressed buttons. After each
 * line it prints the time, three forward vectors and the crate's state, then the GUI output of
 * that step.
 */
using UnityEngine;

// The start: builds the scene from the real scripts and runs it on standard input.
public static class Program {

    public static void Main()
    {
        // Clear resets only the host's objects, contacts and clock, so static script fields set by
        // an earlier run stay as they were.
        Host.Clear();
        var look = new GameObject().AddComponent<TextureInteraction>();
        look.texture = new Texture2D();
        look.gs = new GUIStyle();
        var dialog = look.gameObject.AddComponent<TextDialog>();
        dialog.width = 400;
        dialog.height = 100;

        var robot = new GameObject().AddComponent<Collider>();
        robot.gameObject.AddComponent<Robot_Controller>();
        robot.gameObject.AddComponent<TriggerInteractor>();
        var grab = robot.gameObject.AddComponent<Throw_Grab>();
        grab.hand = new GameObject().transform;
        grab.throwforce = 10;

        var crate = new GameObject { tag = "Grabbable" }.AddComponent<Collider>();
        crate.gameObject.AddComponent<Rigidbody>();
        var sign = new GameObject().AddComponent<Collider>();
        sign.gameObject.AddComponent<Rigidbody>();
        sign.gameObject.AddComponent<Interaction>().text = "Action grabs a crate";

        var fan = new GameObject().AddComponent<Rotate>();
        fan.rotateVector = new Vector3(0, 1, 0);
        fan.rotationSpeed = 90;
        var wheel = new GameObject().AddComponent<RotateObject>();
        wheel.rotation = new Vector3(18, 0, 0);
        var door = new GameObject().AddComponent<RotateObject>();
        door.advancedRotation = true;
        door.maxRotation = Mathf.PI / 2;
        door.frequency = 0.25f;
        new GameObject().AddComponent<TakeScreenshoot>();

        // An unknown name after touch or part throws KeyNotFoundException, and touch with no
        // second word throws IndexOutOfRangeException.
        var things = new Dictionary<string, Collider> { ["crate"] = crate, ["sign"] = sign };
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ');
            // Emptied before each step, so only the GUI calls of this line are printed after its
            // status.
            Host.drawn.Clear();
            if (words[0] == "touch")
                Host.Touch(robot, things[words[1]]);
            else if (words[0] == "part")
                Host.Part(robot, things[words[1]]);
            else
                Host.Frame(0.25f, words);
            // The crate counts as held while its transform has a parent.
            Console.WriteLine($"t={Time.time:F2} fan {fan.transform.forward} wheel {wheel.transform.forward} door {door.transform.forward} crate {(crate.transform.parent != null ? "held" : "free")} {crate.rigidbody.velocity}");
            Host.drawn.ForEach(Console.WriteLine);
        }
    }
}
