// Stand-in for Totally Accurate Battle Simulator (Landfall.TABS, DM) and the SLMA modding library: only what the mod and its host call.
using System.Collections.Generic;
using System.Linq;
using DM;
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABS
{
    public enum Team { Red }
    public class DatabaseEntity { public string Name; }
    public class DataHandler { public Transform head; }

    public class UnitBlueprint : ScriptableObject
    {
        public DatabaseEntity Entity;
        public float health = 100;
        public bool holdinigWithTwoHands = true;
        public int cost;
        public GameObject UnitBase, RightWeapon, LeftWeapon;
        public GameObject[] objectsToSpawnAsChildren, m_props;
        UnitBlueprint[] Riders;
        public UnitBlueprint[] GetRiders() => Riders;
        public Unit Spawn(Team team)
        {
            var unit = Object.Instantiate(UnitBase).GetComponent<Unit>();
            unit.unitBlueprint = this;
            unit.Team = team;
            unit.data = new DataHandler { head = new Transform() };
            foreach (var part in m_props.Concat(objectsToSpawnAsChildren).Append(RightWeapon).Append(LeftWeapon))
                if (part)
                    Object.Instantiate(part, unit.transform);
            return unit;
        }
    }

    public class Faction : ScriptableObject { public UnitBlueprint[] Units; }
    public class Unit : MonoBehaviour { public UnitBlueprint unitBlueprint; public Team Team; public DataHandler data; }
    public class PropItemData { }
    public class CharacterItem : MonoBehaviour { public PropItemData PropData; }
    public class WeaponItem : MonoBehaviour { }
    public class MeleeWeapon : MonoBehaviour { }
    public class RangeWeapon : MonoBehaviour { public int numberOfObjects = 1; public float spread; }
    public class ProjectileHit : MonoBehaviour { }
    public class TeamHolder : MonoBehaviour { public GameObject spawner; }
    public class SpecialAbility : MonoBehaviour { }
    public struct CombatMoveDataInstance { public AnimationCurve forceCurve; }
    public class DodgeMove : MonoBehaviour { public CombatMoveDataInstance[] moves; }
    public interface ISaveLoaderService { }
    public class ServiceLocator : MonoBehaviour
    {
        public static List<object> services = new List<object>();
        public static T GetService<T>() => services.OfType<T>().FirstOrDefault();
    }
}

namespace Landfall.TABS.UnitEditor
{
    public class PropItem : MonoBehaviour { }
}

namespace DM
{
    public class LandfallContentDatabase
    {
        public List<UnitBlueprint> Units = new List<UnitBlueprint>();
        public List<Faction> Factions = new List<Faction>();
    }
    public class ContentDatabase
    {
        static ContentDatabase instance = new ContentDatabase();
        public LandfallContentDatabase LandfallContentDatabase = new LandfallContentDatabase();
        public static ContentDatabase Instance() => instance;
    }
}

public class SLMA
{
    public static SLMA s = new SLMA();
    public void SetField(object target, string field, object value) => target.GetType().GetField(field, Object.Any).SetValue(target, value);
}

public class SLMALoader
{
    public static Dictionary<string, Dictionary<string, Object>> SDic;
    static SLMALoader instance;
    public static SLMALoader GetInstance()
    {
        if (instance == null)
        {
            instance = new SLMALoader();
            SDic = new Dictionary<string, Dictionary<string, Object>>
            {
                ["blueprints"] = ByName(Resources.FindObjectsOfTypeAll<UnitBlueprint>(), blueprint => blueprint.Entity.Name),
                ["weapons"] = ByName(Resources.FindObjectsOfTypeAll<GameObject>().Where(o => o.GetComponent<WeaponItem>()), o => o.name),
                ["materials"] = ByName(Resources.FindObjectsOfTypeAll<Material>(), material => material.name)
            };
        }
        return instance;
    }
    static Dictionary<string, Object> ByName<T>(IEnumerable<T> assets, System.Func<T, string> name) where T : Object
    {
        var dictionary = new Dictionary<string, Object>();
        foreach (var asset in assets)
            dictionary[name(asset)] = asset;
        return dictionary;
    }
}

public static class SLMATool
{
    public static Dictionary<string, Object> SLMADic = new Dictionary<string, Object>();
    static LandfallContentDatabase database => ContentDatabase.Instance().LandfallContentDatabase;
    public static Faction CreateFaction(string name, UnitBlueprint[] units, Sprite icon, int index)
    {
        var faction = new Faction { Units = units ?? new UnitBlueprint[0] };
        database.Factions.Add(faction);
        SLMADic[name] = faction;
        return faction;
    }
    public static UnitBlueprint CreateUnit(string name, UnitBlueprint original, Faction faction, Sprite icon)
    {
        var unit = Object.Instantiate(original);
        unit.Entity = new DatabaseEntity { Name = name };
        faction.Units = faction.Units.Append(unit).ToArray();
        database.Units.Add(unit);
        SLMADic[name] = unit;
        return unit;
    }
    public static void UnitCost(UnitBlueprint unit, int cost) => unit.cost = cost;
    public static T[] super组<T>(string group) => ((List<T>)typeof(LandfallContentDatabase).GetField(group).GetValue(database)).ToArray();
}
