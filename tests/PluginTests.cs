/*
 * Tests the plug-in against the stub game classes: a static constructor starts it once and keeps
 * its console log, helpers build fire-resisting items and lantern-slot bags, and each test checks
 * the log, the patch owners or a fire total.
 */
using System.Reflection;
using HarmonyLib;
using LanternOfSoulsMod;
using Xunit;

public class PluginTests
{
    static readonly string Log;

    // Starts the plug-in once, as the loader and the engine do, and keeps what it logged.
    static PluginTests()
    {
        var output = new StringWriter();
        // The stub logger writes to the console, so this redirect captures Awake's messages before
        // any test reads Log.
        Console.SetOut(output);
        var plugin = new LanternOfSoulsBackpackMod();
        plugin.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(plugin, null);
        Log = output.ToString();
    }

    static Equipment Resisting(float resistance, string id = "") =>
        new() { ItemIDString = id, Resistances = { [DamageType.Types.Fire] = resistance } };

    static Bag WithLanternSlots(bool hasLanternSlot, params Item[] items) => new()
    {
        HasLanternSlot = hasLanternSlot,
        VisualSlots = items.Select(item => new BagSlotVisual { AuthorizedTypes = [Item.BagCategorySlotType.LanternSlot], DisplayedItem = item }).ToArray(),
    };

    /// <summary>
    /// Armour resisting 10 is worn, and the bag has no resistances itself, so 10 is each test's
    /// baseline.
    /// </summary>
    static float Fire(Bag bag) => new CharacterEquipment { EquipmentSlots = [new() { EquippedItem = Resisting(10) }, new() { EquippedItem = bag }] }
        .GetEquipmentDamageResistance(DamageType.Types.Fire);

    [Fact]
    public void AwakeLogsAndAppliesThePatch()
    {
        Assert.Contains("Activating Lantern of Souls Mod", Log);
        Assert.Contains("Lantern of Souls Mod is Activated", Log);
        var method = typeof(CharacterEquipment).GetMethod(nameof(CharacterEquipment.GetEquipmentDamageResistance));
        Assert.Contains("com.norlatix.LanternOfSoulsBackpackMod", Harmony.GetPatchInfo(method).Owners);
    }

    /// <summary>
    /// Both lantern-slot items carry ID 5100080 and stack: 10 + 25 + 5 = 40.
    /// </summary>
    [Fact]
    public void LanternsInLanternSlotsStackWithWornGear() =>
        Assert.Equal(40, Fire(WithLanternSlots(true, Resisting(25, "5100080"), Resisting(5, "5100080"))));

    [Fact]
    public void OtherItemsAndBagsWithoutLanternSlotAddNothing()
    {
        Assert.Equal(10, Fire(WithLanternSlots(true, Resisting(25, "5100010"))));
        Assert.Equal(10, Fire(WithLanternSlots(false, Resisting(25, "5100080"))));
    }
}
