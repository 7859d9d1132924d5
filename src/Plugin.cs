/*
 * Grows gun parts of Bandit character models in proportion to the body's BanditSkull buff count,
 * using a multiplier per stack that the player sets with a slider. Awake binds the setting, and
 * LateUpdate reads it every frame. Each body's matching transforms are found once by Find, cached
 * in guns with their original scale and position, and later rescaled from those originals.
 */
using System.Collections.Generic;
using BepInEx;
using BepInEx.Configuration;
using RiskOfOptions;
using RiskOfOptions.Options;
using RiskOfOptions.OptionConfigs;
using RoR2;
using UnityEngine;
namespace Desperadoer
{
    [BepInDependency("com.rune580.riskofoptions", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin("com.desperadoer.desperadoer", "Desperadoer", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        private ConfigEntry<float> perStack;
        /// <summary>
        /// Keyed by body. Each entry holds a transform with the localScale and localPosition it had
        /// when it was first found.
        /// </summary>
        private readonly Dictionary<CharacterBody, List<(Transform t, Vector3 scale, Vector3 pos)>> guns
            = new Dictionary<CharacterBody, List<(Transform, Vector3, Vector3)>>();
        private void Awake()
        {
            perStack = Config.Bind("General", "Scale per Desperado stack", 0.25f,
                "Revolver grows by this much of its normal size per stack. Client side only.");
            ModSettingsManager.SetModDescription("Bandit's revolver grows with every Desperado stack. No cap.");
            ModSettingsManager.AddOption(new SliderOption(perStack, new SliderConfig
            {
                min = 0f, max = 10f, FormatString = "{0:0.00}x"
            }));
        }
        private void LateUpdate()
        {
            // The keys are copied first because removing entries while enumerating the dictionary
            // would throw. The check on a destroyed body relies on Unity's overloaded bool.
            foreach (var body in new List<CharacterBody>(guns.Keys)) if (!body) guns.Remove(body);
            foreach (CharacterBody b in CharacterBody.readOnlyInstancesList)
            {
                if (!b || b.baseNameToken != "BANDIT2_BODY_NAME") continue;
                if (!guns.TryGetValue(b, out var list))
                {
                    list = Find(b);
                    // An empty result is not cached, so the search runs again next frame until the
                    // model's gun renderers exist.
                    if (list.Count == 0) continue;
                    guns[b] = list;
                }
                // For example, 3 stacks at 0.25 give 1 + 3 × 0.25 = 1.75.
                float mul = 1f + b.GetBuffCount(RoR2Content.Buffs.BanditSkull) * perStack.Value;
                // Scaling the stored original instead of the current scale keeps the growth from
                // compounding each frame.
                foreach (var (t, s, p) in list)
                    if (t) { t.localScale = s * mul; t.localPosition = p; }
            }
        }
        private static string Path(Transform t, Transform root)
            => t == root ? t.name : Path(t.parent, root) + "/" + t.name;
        private static List<(Transform, Vector3, Vector3)> Find(CharacterBody body)
        {
            var list = new List<(Transform, Vector3, Vector3)>();
            var model = body.modelLocator ? body.modelLocator.modelTransform : null;
            if (!model) return list;
            foreach (Renderer r in model.GetComponentsInChildren<Renderer>(true))
            {
                Mesh m = r is SkinnedMeshRenderer smr
                         ? smr.sharedMesh
                         : r.GetComponent<MeshFilter>()?.sharedMesh;
                Debug.Log($"[Desperadoer] {r.GetType().Name} path={Path(r.transform, model)} mesh={(m ? m.name : "-")}");
                string s = (r.name + " " + (m ? m.name : "")).ToLowerInvariant();
                // This searches the lowercased renderer name plus the mesh name. Because "shotgun"
                // contains "gun", the "gun" test alone decides a match.
                if ((s.Contains("revolver") || s.Contains("shotgun") || s.Contains("gun")) && !s.Contains("muzzle"))
                    list.Add((r.transform, r.transform.localScale, r.transform.localPosition));
            }
            return list;
        }
    }
}
