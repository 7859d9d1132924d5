/*
 * Drives the plugin by hand on a mock Bandit model: Awake sets up the slider, then each pass sets
 * skull stacks, runs LateUpdate and prints the scales.
 */
#:project src/Desperadoer.csproj
using Desperadoer;
using RiskOfOptions;
using RoR2;
using UnityEngine;
var plugin = new Plugin();
plugin.SendMessage("Awake");
var slider = ModSettingsManager.options[0];
Console.WriteLine($"{ModSettingsManager.description} Slider: {slider.config.min} to {slider.config.max}");
var model = new Transform("mdlBandit2");
var gun = new Transform("BanditRevolver", model, new SkinnedMeshRenderer());
var muzzle = new Transform("MuzzleGun", model, new Renderer());
var bandit = new CharacterBody { baseNameToken = "BANDIT2_BODY_NAME", modelLocator = new() { modelTransform = model } };
foreach (int stacks in new[] { 0, 4, 1, 1 })
{
    bandit.buffs[RoR2Content.Buffs.BanditSkull] = stacks;
    plugin.SendMessage("LateUpdate");
    Console.WriteLine($"{stacks} stacks at {slider.entry.Value}x: revolver {gun.localScale.x}, muzzle {muzzle.localScale.x}");
    // The final pass repeats one stack at rate 1, which shows the slider's effect on its own.
    if (stacks == 1) slider.entry.Value = 1f;
}
