/*
 * xUnit checks of the part scales after skull stacks are set and LateUpdate runs, on a model
 * holding a revolver, a plain muzzle renderer and a barrel found through its mesh.
 */
#:package xunit.v3@4.0.3
#:project ../src/Desperadoer.csproj
using Desperadoer;
using RiskOfOptions;
using RoR2;
using UnityEngine;
using Xunit;
public class PluginTests
{
    private readonly Plugin plugin = new();
    private readonly CharacterBody bandit = new() { baseNameToken = "BANDIT2_BODY_NAME", modelLocator = new() };
    private readonly Transform model = new("mdlBandit2"), gun, muzzle, byMesh;
    public PluginTests()
    {
        plugin.SendMessage("Awake");
        gun = new("BanditRevolver", model, new SkinnedMeshRenderer());
        muzzle = new("GunMuzzle", model, new Renderer());
        byMesh = new("Barrel", model, new Renderer(), new MeshFilter { sharedMesh = new() { name = "ShotgunMesh" } });
        // This non-Bandit body already points at the model, so the first Frame(4) expecting scale
        // 1 checks that it alone scales nothing.
        new CharacterBody { baseNameToken = "COMMANDO_BODY_NAME", modelLocator = new() { modelTransform = model } };
    }
    private void Frame(int stacks)
    {
        bandit.buffs[RoR2Content.Buffs.BanditSkull] = stacks;
        plugin.SendMessage("LateUpdate");
    }
    [Fact]
    public void SliderSetsGrowthPerStack()
    {
        // The options list is static and keeps sliders from earlier instances' Awake, so the
        // newest one is taken.
        var slider = ModSettingsManager.options[^1];
        Assert.Equal((0.25f, 0f, 10f), (slider.entry.Value, slider.config.min, slider.config.max));
        bandit.modelLocator.modelTransform = model;
        slider.entry.Value = 1f;
        Frame(2);
        // 1 + 1 × 2 stacks gives 3.
        Assert.Equal(3f, gun.localScale.x);
    }
    [Fact]
    public void GunsGrowWithStacksOnceTheModelIsThere()
    {
        Frame(4);
        Assert.Equal(1f, gun.localScale.x);
        bandit.modelLocator.modelTransform = model;
        Frame(4);
        // 1 + 0.25 × 4 gives 2 for the revolver and the mesh-matched barrel, while the muzzle
        // keeps 1.
        Assert.Equal((2f, 2f, 1f), (gun.localScale.x, byMesh.localScale.x, muzzle.localScale.x));
        gun.localPosition = new(1, 2, 3);
        Frame(1);
        Assert.Equal((1.25f, 0f), (gun.localScale.x, gun.localPosition.y));
    }
}
