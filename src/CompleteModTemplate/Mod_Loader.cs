/*
 * BepInEx plugin that waits for the game's services, sets up the mod's content and patches, then
 * hooks UManager's edits into spawned objects and existing blueprints.
 */
using BepInEx;
using Landfall.TABS;
using System.Collections;
using UnityEngine;
using HarmonyLib;
using DM;
using Mod_Name;

namespace Mod_Name
{
    [BepInPlugin("modname", "modname", "1.0.0")]
    class Loader : BaseUnityPlugin
    {
        /// <summary>
        /// StartCoroutine with a string finds the method by name, so renaming call stops it from
        /// running.
        /// </summary>
        private void Awake() => StartCoroutine("call");
        IEnumerator call()
        {
            yield return new WaitUntil(() => FindObjectOfType<ServiceLocator>() != null);

            yield return new WaitUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null);

            // A real-time wait, so it still passes when the game's time scale is zero.
            yield return new WaitForSecondsRealtime(0.3f);
            SLMALoader.GetInstance();

            DM.LandfallContentDatabase db = DM.ContentDatabase.Instance().LandfallContentDatabase;
            UManager.Init(db);
            Harmony harmony = new Harmony(UManager.modname);
            // Applies the Harmony patches in this assembly under the mod's name.
            harmony.PatchAll();
            GOSLMA.EditWeapons.Add(UManager.EditWeapons);
            GOSLMA.EditClothes.Add(UManager.EditClothes);
            GOSLMA.EditCombatMoves.Add(UManager.EditCombatMoves);
            GOSLMA.CodeAfterSpawn.Add(UManager.CodeAfterSpawn);
            GOSLMA.EditProjectiles.Add(UManager.EditProjectiles);
            // FindObjectsOfTypeAll includes inactive objects and prefabs, so every one gets a
            // GOSLMA.
            foreach (var gameObject in Resources.FindObjectsOfTypeAll<GameObject>())
                gameObject.AddComponent<GOSLMA>();
            foreach (var blueprint in Resources.FindObjectsOfTypeAll<UnitBlueprint>())
                UManager.EditBlueprint(blueprint, db);
            Debug.Log("Loaded " + UManager.modname + " Successfully");
            Debug.Log(UManager.modname + "is made in SYREVAN by NorriRo");
            Debug.Log(UManager.modder + "wished you a pleasant trip");
        }
    }
}
