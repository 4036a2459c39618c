/*
 * Tests the scene by feeding text to Program.Main and checking the status and GUI lines it prints
 * after each input line. One test builds its own small scene and drives Host.Frame directly.
 * Static fields of the scripts outlive each run, so Dispose puts them back after every test.
 */
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests stay in this one class and each sets it back.
public class JobTests : IDisposable {

    /// <summary>
    /// The numbers follow a 400 by 100 dialog centred on the 1024 by 768 screen: x 312 = (1024 -
    /// 400) / 2 and the texture top 668 = 768 - 100; the label starts 20 lower and is 20 shorter.
    /// </summary>
    const string signLabel = "label 312 688 400 80 Action grabs a crate";

    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so these resets run
    /// after every test.
    /// </summary>
    public void Dispose()
    {
        TextDialog.setText("");
        TriggerInteractor.canInteract = TriggerInteractor.interactNow = false;
        Robot_Controller.canMove = true;
    }

    // Runs the start on these lines and gives what it printed after each one.
    static string[] Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        // Splitting on "t=" and dropping the text before the first status gives one entry per
        // input line, each followed by the GUI lines of that step.
        return output.ToString().Split("t=")[1..];
    }

    [Fact]
    public void FanWheelAndDoorTurnAsTheirScriptsSay()
    {
        // Four empty lines make four frames, at 0.25, 0.50, 0.75 and 1.00 s.
        var lines = Run("\n\n\n\n");
        Assert.Contains("fan (1.00, 0.00, 0.00) wheel (0.00, -1.00, 0.00)", lines[3]);
        for (int k = 1; k <= 4; k++)
        {
            // Expected door angle at time k * 0.25; for k = 1, sin(0.25) = 0.247, the cosine term
            // is 0.925 and the angle 1.454 rad, giving door (0.99, 0.00, 0.12).
            var angle = MathF.PI / 2 * MathF.Cos(2 * MathF.PI * 0.25f * MathF.Sin(k * 0.25f));
            Assert.Contains($"door ({MathF.Sin(angle):F2}, 0.00, {MathF.Cos(angle):F2})", lines[k - 1]);
        }
    }

    [Fact]
    public void EachPressOfVSavesTheNextScreenshot()
    {
        // Old files are removed first so that numbering starts again at 1.
        foreach (var file in Directory.GetFiles(".", "screen*.png"))
            File.Delete(file);
        Run("V\n\nV\n\n");
        // Sorted because Directory.GetFiles gives no fixed order.
        Assert.Equal(new[] { "./screen1.png", "./screen2.png" }, Directory.GetFiles(".", "screen*.png").Order());
    }

    [Fact]
    public void TheDialogShowsAMessageForItsTimeLimitAndANewOneRestartsIt()
    {
        // Action in lines 2 and 6 shows the text from lines 3 and 7 on, for 2 s.
        var lines = Run("touch sign\n\nAction\n\n\n\nAction\n" + new string('\n', 9));
        Assert.DoesNotContain("texture", lines[2]);
        Assert.Contains("texture 312 668 400 100\n" + signLabel, lines[3]);
        // The second press is in lines[6], so the text shows in lines[7] to lines[14], eight
        // frames of 0.25 s.
        for (int k = 4; k < 15; k++)
            Assert.Contains(signLabel, lines[k]);
        Assert.DoesNotContain("texture", lines[15]);
    }

    [Fact]
    public void AFullWidthDialogSpansTheScreen()
    {
        Host.Clear();
        var dialog = new GameObject().AddComponent<TextDialog>();
        dialog.gameObject.AddComponent<TextureInteraction>();
        dialog.height = 100;
        dialog.fullwidth = true;
        TextDialog.setText("hello");
        Host.drawn.Clear();
        Host.Frame(0.25f);
        // With fullwidth the dialog starts at x 0 and spans the whole 1024 width.
        Assert.Equal(new[] { "texture 0 668 1024 100", "label 0 688 1024 80 hello" }, Host.drawn);
    }

    [Fact]
    public void ActionGrabsTheCrateAndThrowsItOnceHeldTimeOut()
    {
        // The sign's trigger is touched first: untagged, it is passed over.
        var lines = Run("touch sign\ntouch crate\nAction\nAction\nAction\n");
        Assert.Contains("crate held (0.00, 0.00, 0.00)", lines[2]);
        Assert.Contains("crate held", lines[3]);
        Assert.Contains("crate free (0.00, 5.00, 5.00)", lines[4]);
    }

    [Fact]
    public void ARobotThatCannotMoveKeepsWhatItHolds()
    {
        // Dispose sets this back to true after the test.
        Robot_Controller.canMove = false;
        Assert.Contains("crate held", Run("touch crate\nAction\n\n\nAction\n")[4]);
    }

    [Fact]
    public void ActionInATriggerShowsTheTextOfItsInteractionInTheNextFrame()
    {
        // The crate carries no Interaction, so pressing Action beside it shows no label.
        Assert.DoesNotContain("label", string.Concat(Run("touch crate\nAction\n\n")));
        var lines = Run("touch sign\nAction\n\n");
        Assert.DoesNotContain("label", lines[1]);
        Assert.Contains(signLabel, lines[2]);
    }

    [Fact]
    public void CanInteractHoldsOnlyInsideATrigger()
    {
        // The run ends after the touch, so the flag stays as that contact left it.
        Run("touch sign");
        Assert.True(TriggerInteractor.canInteract);
        Run("touch sign\npart sign");
        Assert.False(TriggerInteractor.canInteract);
        // Action pressed before the touch shows nothing, even after the robot is inside the
        // trigger.
        Assert.DoesNotContain("label", string.Concat(Run("Action\ntouch sign\n\n")));
    }
}
