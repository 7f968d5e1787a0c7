/*
 * Runs the program's top-level start once, capturing everything it prints, and then checks its
 * output and the scene it left behind. The theory looks for expected lines in that captured text.
 * The facts act on the same shared scene objects, so they reset or overwrite any state they depend
 * on first. One fact also replaces the console's error writer for the rest of the run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the scene that the start lays out, and read what it printed.
public class GameTests
{
    static readonly StringWriter output = new StringWriter();
    static readonly Collider water;
    static readonly SwimmingController swimming;

    static GameTests()
    {
        // Output has to be redirected before the entry point runs, or its lines would reach the
        // real console and never appear in the captured text.
        Console.SetOut(output);
        // The entry point of the assembly that contains GameController is the start in Program.cs,
        // and it is called with an empty argument array.
        typeof(GameController).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        water = GameObject.Find("Water").GetComponent<Collider>();
        swimming = GameObject.Find("Player").GetComponent<SwimmingController>();
    }

    static void Send(string message, object value = null) => swimming.gameObject.SendMessage(message, value);

    [Theory]
    [InlineData("OpenWindow: panel True, animation True, price 12")]
    [InlineData("AfterWatchADS: money 12, panel False")]
    [InlineData("SetOffOnFinal Start: active False")]
    [InlineData("Start: inWater False, swimming False")]
    [InlineData("FixedUpdate: inWater False, swimming False, sound True volume 0, jump True, bubbles False, speed 1")]
    [InlineData("FixedUpdate: inWater True, swimming True, sound True volume 0.8, jump False, bubbles True, speed 1")]
    [InlineData("OnTriggerEnter: inWater True")]
    [InlineData("OnTriggerExit: inWater False, swimming False, sound False")]
    [InlineData("Color { r = 0, g = 1, b = 1, a = 1 }: Vector3 { x = 0, y = 0, z = 0 } to Vector3 { x = 0, y = 2.8, z = 0 }")]
    [InlineData("SwimmingController.Instance is the player's: True")]
    public void TheStartRunsEachJob(string line) => Assert.Contains(line, output.ToString());

    [Fact]
    public void WindowNeverOpenedGrantsZeroAndOpensWithoutAnimation()
    {
        // This window never has OpenWindow called on it, has no Animation component, and its panel
        // keeps the stub's default of being active.
        var window = new GameObject("Window").AddComponent<NoMoneyWindow>();
        window.panel = new GameObject("Panel");
        window.priceText = new GameObject("PriceText").AddComponent<UnityEngine.UI.Text>();
        var money = GameController.Instance.money;
        window.AfterWatchADS();
        Assert.Equal(money, GameController.Instance.money);
        window.OpenWindow();
        Assert.True(window.panel.activeSelf);
    }

    [Fact]
    public void StartRestoresSavedInWaterAndLogsEachUnsetButton()
    {
        PlayerPrefs.SetInt("inWater", 1);
        // With two buttons unset, the test expects exactly two error lines from Start.
        swimming.DiveButton = swimming.AttackButton = null;
        var errors = new StringWriter();
        // The error writer stays replaced after this test ends.
        Console.SetError(errors);
        Send("Start");
        Assert.True(swimming.inWater && swimming.isSwimming);
        Assert.Equal(2, errors.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
    }

    [Fact]
    public void TriggersIgnoreOtherLayersAndLeaveWaterAfterAPhysicsStep()
    {
        // The start left the player in water, so this is reset before the triggers are tested.
        swimming.inWater = false;
        // A new object keeps layer 0, which is not the Water layer.
        Send("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Assert.False(swimming.inWater);
        Send("OnTriggerEnter", water);
        Send("FixedUpdate");
        Send("OnTriggerExit", water);
        Assert.False(swimming.inWater || swimming.swim.isPlaying);
    }
}
