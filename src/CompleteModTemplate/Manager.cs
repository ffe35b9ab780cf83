/*
 * Static hooks that customize one unit, found by its blueprint's entity name "unit name". The
 * loader calls Init once, then registers the Edit and CodeAfterSpawn methods with GOSLMA and
 * passes every loaded blueprint to EditBlueprint. Init therefore runs before the blueprint pass.
 * Each hook returns without change unless the blueprint name matches.
 */
using Landfall.TABS;

namespace Mod_Name
{
    public static class UManager {
        public static string modname;
        public static string modder;
        /// <summary>
        /// Sets the two names that the loader prints; modname is also the Harmony id.
        /// </summary>
        static UManager() {
            modname = "SYREVAN";
            modder = "NorriRo";
        }
        /// <summary>
        /// Sets the blueprint's riders by passing the field name "Riders" as a string.
        /// </summary>
        public static void SetRiders(UnitBlueprint me, UnitBlueprint[] riders) => SLMA.s.SetField(me, "Riders", riders);
        private static string com;
        public static void EditBlueprint(UnitBlueprint unit, DM.LandfallContentDatabase db)
        {
            // This string must equal the unit name given to CreateUnit in Init, or none of the
            // edits apply.
            if (unit.Entity.Name == "unit name")
            {
                unit.health = 114.514f;
                unit.holdinigWithTwoHands = false;
                SLMATool.UnitCost(unit, 320);
                // Both hands get the same weapon, looked up by key in the "weapons" table, and
                // holding with two hands is turned off.
                unit.RightWeapon = (UnityEngine.GameObject)SLMALoader.SDic["weapons"]["M16 - Automatic"];
                unit.LeftWeapon = (UnityEngine.GameObject)SLMALoader.SDic["weapons"]["M16 - Automatic"];
                // One rider: the element at index 2 of the array that super组 returns for "Units".
                SetRiders(unit,
                    new UnitBlueprint[1] { SLMATool.super组<UnitBlueprint>("Units")[2] }
                );
            }
        }
        public static void EditClothes(UnityEngine.GameObject cloth, CharacterItem item, PropItemData data, Unit unit, int index, DM.LandfallContentDatabase db)
        {
            // Logs once for every clothing item passed in, for any unit.
            UnityEngine.Debug.Log("Hey");
            if (unit.unitBlueprint.Entity.Name == "unit name")
            {
                // Every renderer under the cloth gets a one-element material array, so a renderer
                // that had several material slots ends up with one.
                foreach (var renderer in cloth.GetComponentsInChildren<UnityEngine.Renderer>())
                    renderer.materials = new UnityEngine.Material[] { (UnityEngine.Material)SLMALoader.SDic["materials"]["Glow_Neon_Green_143734"] };
            }
        }
        public static void EditProjectiles(UnityEngine.GameObject proj, ProjectileHit projhit, Landfall.TABS.Unit unit, DM.LandfallContentDatabase db) {
            if (unit.unitBlueprint.Entity.Name == "unit name")
                proj.transform.localScale *= 3f;
        }
        public static void EditCombatMoves(UnityEngine.GameObject move, int index, Unit unit, DM.LandfallContentDatabase db) {
            // Unity's bool conversion returns false when no DodgeMove is found. Only the first
            // entry of its moves is changed. The new curve swings between 1 and -16 and reaches 0
            // at time 8.
            if (unit.unitBlueprint.Entity.Name == "unit name" && move.GetComponentInChildren<DodgeMove>()) {
                move.GetComponentInChildren<DodgeMove>().moves[0].forceCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe(0f, 1f), new UnityEngine.Keyframe(1f, -2f), new UnityEngine.Keyframe(2f, 5f), new UnityEngine.Keyframe(6f, -16f), new UnityEngine.Keyframe(8f, 0f));
            }
        }
        public static void CodeAfterSpawn(Landfall.TABS.Unit unit, DM.LandfallContentDatabase db) {
            if (unit.unitBlueprint.Entity.Name == "unit name")
                unit.data.head.localScale *= 2f;
        }
        public static void Init(DM.LandfallContentDatabase db)
        {
            MyModItems.GetInstance();
            com = "——————————Fations and Units——————————";
            // The faction is read back from SLMADic under this same name on the next line, so the
            // strings must match and this call must come first.
            SLMATool.CreateFaction("faction name", null, null, 212);
            SLMATool.CreateUnit("unit name", (UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ASIA_MONKEY_KING"], (Faction)SLMATool.SLMADic["faction name"], null);
            com= "——————————Clothes——————————";
            com = "——————————Weapons——————————";
            com = "——————————Effects——————————";
            com = "——————————Explosions——————————";
            com = "——————————UnitBases——————————";
            com = "——————————Projectiles——————————";
            com = "——————————Moves——————————";
        }
        public static void EditWeapons(UnityEngine.GameObject weapon, Team team, Unit unit, MeleeWeapon melee, RangeWeapon range, DM.LandfallContentDatabase db)
        {
            UnityEngine.Debug.Log(weapon);
            if (unit.unitBlueprint.Entity.Name == "unit name") {
                foreach (var renderer in weapon.GetComponentsInChildren<UnityEngine.MeshRenderer>())
                    renderer.materials = new UnityEngine.Material[] { (UnityEngine.Material)SLMALoader.SDic["materials"]["Glow_Neon_Red_212484"] };
                // With spread 12, one shot now fires three objects.
                range.numberOfObjects = 3;
                range.spread = 12f;
            }
        }
    }
}
