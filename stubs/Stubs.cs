// Plain stand-ins, with only what src/Plugin.cs and a host call, for Unity, BepInEx, the game and RiskOfOptions.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using RiskOfOptions.OptionConfigs;
using RiskOfOptions.Options;
using UnityEngine;
namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only null is false here; Unity also treats destroyed objects as false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }
    public class Component : Object
    {
        public Transform transform;
        public T GetComponent<T>() => transform.components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => transform.components.OfType<T>()
            .Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>(includeInactive))).ToArray();
        /// <summary>
        /// Invokes the method on this component only and throws if it is missing; Unity's
        /// SendMessage calls it on every script of the GameObject and logs an error instead.
        /// </summary>
        public void SendMessage(string method) => GetType()
            .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
    }
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localScale = new(1, 1, 1), localPosition;
        internal Component[] components;
        internal List<Transform> children = new();
        public Transform(string name, Transform parent = null, params Component[] parts)
        {
            (this.parent = parent)?.children.Add(this);
            components = parts.Prepend(this).ToArray();
            foreach (var c in components) { c.name = name; c.transform = this; }
        }
    }
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    }
    public class Renderer : Component { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public class MeshFilter : Component { public Mesh sharedMesh; }
    public class Mesh : Object { }
    public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
}
namespace BepInEx
{
    public class BaseUnityPlugin : Component { public ConfigFile Config = new(); }
    public class BepInPlugin : System.Attribute { public BepInPlugin(string guid, string name, string version) { } }
    public class BepInDependency : System.Attribute
    {
        public enum DependencyFlags { HardDependency }
        public BepInDependency(string guid, DependencyFlags flags) { }
    }
}
namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        /// <summary>
        /// Ignores section, key and description and just returns the default; BepInEx would load a
        /// saved value from its config file.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
            => new() { Value = defaultValue };
    }
    public class ConfigEntry<T> { public T Value; }
}
namespace RoR2
{
    public class CharacterBody : Object
    {
        public static List<CharacterBody> readOnlyInstancesList = new();
        public string baseNameToken;
        public ModelLocator modelLocator;
        public Dictionary<BuffDef, int> buffs = new();
        public CharacterBody() => readOnlyInstancesList.Add(this);
        public int GetBuffCount(BuffDef buff) => buffs.GetValueOrDefault(buff);
    }
    public class ModelLocator : Object { public Transform modelTransform; }
    public class BuffDef : Object { }
    public static class RoR2Content { public static class Buffs { public static BuffDef BanditSkull = new(); } }
}
namespace RiskOfOptions
{
    public static class ModSettingsManager
    {
        public static string description;
        public static List<SliderOption> options = new();
        public static void SetModDescription(string text) => description = text;
        public static void AddOption(SliderOption option) => options.Add(option);
    }
}
namespace RiskOfOptions.Options
{
    public class SliderOption(ConfigEntry<float> entry, SliderConfig config)
    {
        public ConfigEntry<float> entry = entry;
        public SliderConfig config = config;
    }
}
namespace RiskOfOptions.OptionConfigs
{
    public class SliderConfig { public float min, max; public string FormatString; }
}
