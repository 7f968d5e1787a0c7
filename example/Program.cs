// The start does the engine's part: lays out the scene, sends the engine's messages, presses the window's buttons.
using System;
using UnityEngine;

// This is added first, so GameController.Instance, which searches active objects, finds this one
// when the money is printed at the end.
new GameObject("GameController").AddComponent<GameController>();
var window = new GameObject("NoMoneyWindow").AddComponent<NoMoneyWindow>();
window.panel = new GameObject("Panel");
// The panel starts hidden, so the panel state printed after OpenWindow shows what that call
// changed.
window.panel.SetActive(false);
window.priceText = new GameObject("PriceText").AddComponent<UnityEngine.UI.Text>();
var animation = window.gameObject.AddComponent<Animation>();
var hidden = new GameObject("HiddenAtStart");
hidden.AddComponent<SetOffOnFinal>();
// The stub maps Water to layer 4, and the tests check that a collider on another layer leaves
// inWater false.
var water = new GameObject("Water") { layer = LayerMask.NameToLayer("Water") };
water.transform.position = new Vector3(0f, 3f, 0f);
var waterCollider = water.AddComponent<Collider>();
var player = new GameObject("Player");
player.AddComponent<CharacterController>();
var animator = player.AddComponent<Animator>();
var swimming = player.AddComponent<SwimmingController>();
swimming.swim = player.AddComponent<AudioSource>();
swimming.DiveButton = new GameObject("DiveButton");
swimming.JumpButton = new GameObject("JumpButton");
swimming.AttackButton = new GameObject("AttackButton");
swimming.InventoryButton = new GameObject("InventoryButton");
swimming.AirBubbles = new GameObject("AirBubbles");
// With this delay for reward1, the tests expect the window to show a price of 12 and grant 12
// money.
GBNHZinit.delays["reward1"] = 12.7f;

// Start is sent by hand because the stub engine runs no lifecycle methods itself.
hidden.SendMessage("Start");
Console.WriteLine($"SetOffOnFinal Start: active {hidden.activeSelf}");
// The second OnTriggerEnter puts the player back in water, so the last FixedUpdate and
// OnDrawGizmos run with inWater true.
foreach (var message in new[] { "Start", "FixedUpdate", "OnTriggerEnter", "OnTriggerExit", "OnTriggerEnter", "FixedUpdate", "OnDrawGizmos" })
{
    // Only the trigger messages carry the water collider; the others pass null, which the stub
    // turns into a call with no arguments.
    player.SendMessage(message, message.StartsWith("OnTrigger") ? waterCollider : null);
    Console.WriteLine($"{message}: inWater {swimming.inWater}, swimming {swimming.isSwimming}, sound {swimming.swim.isPlaying} " +
        $"volume {swimming.swim.volume}, jump {swimming.JumpButton.activeSelf}, bubbles {swimming.AirBubbles.activeSelf}, speed {animator.speed}");
}
Console.WriteLine($"SwimmingController.Instance is the player's: {SwimmingController.Instance == swimming}");

NoMoneyWindow.Instance.OpenWindow();
Console.WriteLine($"OpenWindow: panel {window.panel.activeSelf}, animation {animation.isPlaying}, price {window.priceText.text}");
NoMoneyWindow.Instance.AfterWatchADS();
Console.WriteLine($"AfterWatchADS: money {GameController.Instance.money}, panel {window.panel.activeSelf}");
