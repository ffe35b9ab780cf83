/*
 * Runs externally registered callbacks when a spawned object starts, so mod code can adjust
 * weapons, projectiles, units, special abilities and props. Start checks which components the
 * object carries. For each match it invokes every delegate in the matching static list, in
 * registration order, passing the owning Unit and the Landfall content database. An object with
 * several of these components triggers several groups. Callbacks affect an object only if they are
 * added before its Start runs.
 */
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using UnityEngine;

public class GOSLMA : MonoBehaviour
{
    /// <summary>
    /// These lists are static, so all instances share them, and a callback added once applies to
    /// every object spawned after that.
    /// </summary>
    public static List<System.Action<GameObject, Team, Unit, MeleeWeapon, RangeWeapon, DM.LandfallContentDatabase>> EditWeapons = new();
    public static List<System.Action<GameObject, CharacterItem, PropItemData, Unit, int, DM.LandfallContentDatabase>> EditClothes = new();
    public static List<System.Action<GameObject, int, Unit, DM.LandfallContentDatabase>> EditCombatMoves = new();
    public static List<System.Action<Unit, DM.LandfallContentDatabase>> CodeAfterSpawn = new();
    public static List<System.Action<GameObject, ProjectileHit, Unit, DM.LandfallContentDatabase>> EditProjectiles = new();
    public void Start()
    {
        DM.LandfallContentDatabase database = DM.ContentDatabase.Instance().LandfallContentDatabase;
        if (gameObject.GetComponent<WeaponItem>() && gameObject.transform.root.gameObject.GetComponent<Unit>())
            foreach (var edit in EditWeapons) edit(gameObject, gameObject.transform.root.gameObject.GetComponent<Unit>().Team, gameObject.transform.root.gameObject.GetComponent<Unit>(), gameObject.GetComponent<MeleeWeapon>(), gameObject.GetComponent<RangeWeapon>(), database);
        if (gameObject.GetComponent<ProjectileHit>())
            foreach (var edit in EditProjectiles) edit(gameObject, gameObject.GetComponent<ProjectileHit>(),GetComponentInChildren<TeamHolder>().spawner.GetComponent<Unit>(),database);
        if (gameObject.GetComponent<Unit>())
            foreach (var edit in CodeAfterSpawn) edit(gameObject.GetComponent<Unit>(), database);
        if(gameObject.GetComponent<SpecialAbility>())
        {
            GameObject[] blueprintChildren = gameObject.transform.root.gameObject.GetComponent<Unit>().unitBlueprint.objectsToSpawnAsChildren;
            List<GameObject> objectsToSpawnAsChildren = new List<GameObject>();
            for (int i = 0; i < blueprintChildren.Length; i++)
                objectsToSpawnAsChildren.Add(blueprintChildren[i]);
            // This stays 0 when no blueprint entry matches, so 0 also means not found. With
            // blueprint children [A, B], an object named "B(Clone)" gives 1, because Unity adds
            // "(Clone)" to the names of instantiated copies.
            int sIndex = 0;
            for (int i = 0; i < objectsToSpawnAsChildren.Count; i++)
                if (gameObject.name == objectsToSpawnAsChildren[i].name + "(Clone)")
                    sIndex = objectsToSpawnAsChildren.IndexOf(objectsToSpawnAsChildren[i]);
            foreach (var edit in EditCombatMoves) edit(gameObject, sIndex, gameObject.transform.root.gameObject.GetComponent<Unit>(), database);
        }
        if (gameObject.GetComponent<PropItem>())
        {
            GameObject[] blueprintProps = gameObject.transform.root.gameObject.GetComponent<Unit>().unitBlueprint.m_props;
            List<GameObject> props = new List<GameObject>();
            for (int i = 0; i < blueprintProps.Length; i++)
                props.Add(blueprintProps[i]);
            // This uses the same name matching as the special-ability case, here against the
            // blueprint's prop list.
            int sIndex = 0;
            for (int i = 0; i < props.Count; i++)
                if (gameObject.name == props[i].name + "(Clone)")
                    sIndex = props.IndexOf(props[i]);
            foreach (var edit in EditClothes) edit(gameObject, gameObject.GetComponent<CharacterItem>(), gameObject.GetComponent<CharacterItem>().PropData, gameObject.transform.root.gameObject.GetComponent<Unit>(), sIndex, database);
        }
    }
}
