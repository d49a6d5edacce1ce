/*
 * Runs the plug-in outside the game: it invokes Awake, builds a character wearing armour and a bag
 * whose one lantern slot shows the given item, and prints the total resistance to the chosen
 * damage type.
 */
#:project ../src/LanternOfSoulsMod.csproj
#:property PublishAot=false
#:property InvariantGlobalization=true
// Plays the host's part. Arguments: damage type, armour's resistance, lantern slot's item ID, its resistance.
using System.Reflection;

var plugin = new LanternOfSoulsMod.LanternOfSoulsBackpackMod();
// Awake is non-public, so reflection calls it, and it must run before the resistance query for the
// patch to apply.
plugin.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(plugin, null);

var type = Enum.Parse<DamageType.Types>(args[0]);
var armour = new Equipment { Resistances = { [type] = float.Parse(args[1]) } };
var item = new Equipment { ItemIDString = args[2], Resistances = { [type] = float.Parse(args[3]) } };
var slot = new BagSlotVisual { AuthorizedTypes = [Item.BagCategorySlotType.LanternSlot], DisplayedItem = item };
var bag = new Bag { HasLanternSlot = true, VisualSlots = [slot] };
var character = new CharacterEquipment { EquipmentSlots = [new() { EquippedItem = armour }, new() { EquippedItem = bag }] };
Console.WriteLine($"{type} resistance: {character.GetEquipmentDamageResistance(type)}");
