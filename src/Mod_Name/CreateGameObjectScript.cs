using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using UnityEngine;

public class GOSLMA : MonoBehaviour
{
    public void Start()
    {
        LandfallUnitDatabase database = LandfallUnitDatabase.GetDatabase();
        if (gameObject.GetComponent<WeaponItem>())
            Mod_Name.UManager.EditWeapons(gameObject, gameObject.transform.root.gameObject.GetComponent<Unit>().Team, gameObject.transform.root.gameObject.GetComponent<Unit>(), gameObject.GetComponent<MeleeWeapon>(), gameObject.GetComponent<RangeWeapon>(), database);
        if (gameObject.GetComponent<ProjectileHit>())
            Mod_Name.UManager.EditProjectiles(gameObject, gameObject.GetComponent<ProjectileHit>(),GetComponentInChildren<TeamHolder>().spawner.GetComponent<Unit>(),database);
        if (gameObject.GetComponent<Unit>())
            Mod_Name.UManager.CodeAfterSpawn(gameObject.GetComponent<Unit>(), database);
        if(gameObject.GetComponent<SpecialAbility>())
        {
            GameObject[] blueprintChildren = gameObject.transform.root.gameObject.GetComponent<Unit>().unitBlueprint.objectsToSpawnAsChildren;
            List<GameObject> objectsToSpawnAsChildren = new List<GameObject>();
            for (int i = 0; i < blueprintChildren.Length; i++)
                objectsToSpawnAsChildren.Add(blueprintChildren[i]);
            int sIndex = 0;
            for (int i = 0; i < objectsToSpawnAsChildren.Count; i++)
                if (gameObject.name == objectsToSpawnAsChildren[i].name + "(Clone)")
                    sIndex = objectsToSpawnAsChildren.IndexOf(objectsToSpawnAsChildren[i]);
            Mod_Name.UManager.EditCombatMoves(gameObject, sIndex, gameObject.transform.root.gameObject.GetComponent<Unit>(), database);
        }
        if (gameObject.GetComponent<PropItem>())
        {
            GameObject[] blueprintProps = gameObject.transform.root.gameObject.GetComponent<Unit>().unitBlueprint.m_props;
            List<GameObject> props = new List<GameObject>();
            for (int i = 0; i < blueprintProps.Length; i++)
                props.Add(blueprintProps[i]);
            int sIndex = 0;
            for (int i = 0; i < props.Count; i++)
                if (gameObject.name == props[i].name + "(Clone)")
                    sIndex = props.IndexOf(props[i]);
            Mod_Name.UManager.EditClothes(gameObject, gameObject.GetComponent<CharacterItem>(), gameObject.GetComponent<CharacterItem>().PropData, gameObject.transform.root.gameObject.GetComponent<Unit>(), sIndex, database);
        }
    }
}
