// The host's part, a stand-in for the game: its content, BepInEx loading the plug-in, spawns.
using System;
using BepInEx;
using DM;
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using UnityEngine;

/// <summary>
/// Builds a small game world, loads the mod's plug-ins and runs frames until their coroutines end;
/// Spawn places a unit with a bullet naming it as spawner.
/// </summary>
public static class Host
{
    class SaveLoaderService : ISaveLoaderService { }
    static GameObject bullet;

    public static GameObject Prefab(string name, params Type[] components)
    {
        var prefab = new GameObject(name);
        // Prefabs stay inactive so RunFrame never calls Start on them; Instantiate turns each copy
        // on.
        prefab.SetActive(false);
        foreach (var component in components)
            prefab.AddComponent(component);
        prefab.AddComponent<MeshRenderer>();
        return prefab;
    }

    public static void Load()
    {
        // Kept nowhere, yet the Object constructor registers each material, so the loader's
        // materials dictionary finds them by name.
        new Material { name = "Glow_Neon_Green_143734" };
        new Material { name = "Glow_Neon_Red_212484" };
        bullet = Prefab("Bullet", typeof(ProjectileHit), typeof(TeamHolder));
        var dodge = Prefab("Dodge", typeof(SpecialAbility), typeof(DodgeMove));
        dodge.GetComponent<DodgeMove>().moves = new CombatMoveDataInstance[1];
        foreach (var name in new[] { "UNIT_ASIA_MONKEY_KING", "UNIT_FARMER", "UNIT_ASIA_SAMURAI" })
            ContentDatabase.Instance().LandfallContentDatabase.Units.Add(new UnitBlueprint
            {
                Entity = new DatabaseEntity { Name = name },
                UnitBase = Prefab(name, typeof(Unit)),
                RightWeapon = Prefab(name == "UNIT_FARMER" ? "M16 - Automatic" : "Weapon", typeof(WeaponItem), typeof(RangeWeapon)),
                objectsToSpawnAsChildren = new[] { Prefab("Jump", typeof(SpecialAbility)), dodge },
                m_props = new[] { Prefab("Hat", typeof(PropItem), typeof(CharacterItem)) }
            });
        new GameObject("ServiceLocator").AddComponent<ServiceLocator>();
        ServiceLocator.services.Add(new SaveLoaderService());
        Chainloader.LoadPlugins(typeof(Mod_Name.UManager).Assembly);
        // RunFrame reports whether coroutines remain, so Load returns only after every one has
        // finished.
        while (MonoBehaviour.RunFrame()) { }
    }

    public static Unit Spawn(string name)
    {
        // An unknown name leaves Find with null, and Spawn then throws.
        var unit = ContentDatabase.Instance().LandfallContentDatabase.Units.Find(blueprint => blueprint.Entity.Name == name).Spawn(Team.Red);
        UnityEngine.Object.Instantiate(bullet).GetComponent<TeamHolder>().spawner = unit.gameObject;
        MonoBehaviour.RunFrame();
        return unit;
    }

    public static void Main()
    {
        Load();
        Spawn("unit name");
    }
}
