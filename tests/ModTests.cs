/*
 * Runs the mod against the stubs. The static constructor loads the host once, before any test, so
 * every test shares the units, faction and dictionaries the plug-in built while loading. The tests
 * check the faction's single edited unit, compare a one-line summary of spawn edits for the mod's
 * unit and for an untouched unit, and check item lookup with its fallback kind.
 */
using System.Linq;
using Landfall.TABS;
using Mod_Name;
using UnityEngine;
using Xunit;

public class ModTests
{
    static ModTests() => Host.Load();

    [Fact]
    public void LoadingAddsTheFactionWithTheEditedCopyOfTheMonkeyKing()
    {
        var unit = ((Faction)SLMATool.SLMADic["faction name"]).Units.Single();
        Assert.Equal(("unit name", 114.514f, 320, false), (unit.Entity.Name, unit.health, unit.cost, unit.holdinigWithTwoHands));
        Assert.Equal(("M16 - Automatic", "M16 - Automatic"), (unit.RightWeapon.name, unit.LeftWeapon.name));
        Assert.Same(SLMATool.super组<UnitBlueprint>("Units")[2], unit.GetRiders().Single());
        // 100 is the stub's default health, so the edits checked above were made on the copy, not
        // on the original blueprint.
        Assert.Equal(100, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ASIA_MONKEY_KING"]).health);
    }

    // What the spawn hooks edit: each weapon's shots, spread and material, the hat's material, the dodge curve, head and bullet scale.
    static string Edits(Unit unit) => string.Join(" ", unit.gameObject.GetComponentsInChildren<RangeWeapon>()
        .Select(weapon => $"{weapon.numberOfObjects}/{weapon.spread}/{weapon.gameObject.GetComponent<Renderer>().materials?[0].name}")
        .Append(unit.GetComponentInChildren<CharacterItem>().gameObject.GetComponent<Renderer>().materials?[0].name)
        .Append($"{unit.GetComponentInChildren<DodgeMove>().moves[0].forceCurve?.keys.Length}/{unit.GetComponentInChildren<DodgeMove>().moves[0].forceCurve?.keys.Last().time}")
        .Append($"{unit.data.head.localScale}/{Resources.FindObjectsOfTypeAll<TeamHolder>().Last(holder => holder.spawner == unit.gameObject).transform.localScale}"));

    [Fact]
    public void SpawningTheUnitRunsItsHooksAndLeavesOtherUnitsAlone()
    {
        Object.Instantiate(SLMALoader.SDic["weapons"]["M16 - Automatic"]);
        Assert.Equal("3/12/Glow_Neon_Red_212484 3/12/Glow_Neon_Red_212484 Glow_Neon_Green_143734 5/8 2/3", Edits(Host.Spawn("unit name")));
        // The farmer is untouched: one shot, no spread, no materials on weapon or hat, a null
        // dodge curve giving a bare slash, and scales of 1 on head and bullet.
        Assert.Equal("1/0/  / 1/1", Edits(Host.Spawn("UNIT_FARMER")));
    }

    [Fact]
    public void MyModItemsFindsAnAddedItemAndFallsBackToOther()
    {
        var items = MyModItems.GetInstance();
        var sword = new Item { name = "sword", Kind = Item.kind.Weapon };
        items.AddItem(sword);
        Assert.Same(sword, items.GetItem("sword"));
        Assert.Equal(Item.kind.Other, items.GetItem("shield").Kind);
    }
}
