/*
 * Raises a character's equipment damage resistance by the resistance of a particular item held in
 * a backpack's lantern slot. A Harmony postfix runs after the game computes resistance and adds
 * that item's value for the requested damage type. The plugin's Awake step applies the postfix
 * when the mod loads.
 */
using System;
using System.Linq;

namespace LanternOfSoulsMod
{
    using System.Reflection;
    using UnityEngine;
    using HarmonyLib;
    using BepInEx;
    using BepInEx.Logging;

    [HarmonyPatch(typeof(CharacterEquipment), nameof(CharacterEquipment.GetEquipmentDamageResistance))]
    public class CharacterEquipment_GetEquipmentDamageResistance
    {
        [HarmonyPostfix]
        public static void Postfix(ref float __result, CharacterEquipment __instance, DamageType.Types _type)
        {
            EquipmentSlot[] equipmentSlots = __instance.EquipmentSlots;
            for (int index = 0; index < equipmentSlots.Length; ++index)
            {
                // Weapons and empty slots are skipped, so only worn non-weapon equipment such as a
                // bag is inspected.
                if (__instance.HasItemEquipped(index) && !(equipmentSlots[index].EquippedItem is Weapon))
                {
                    Equipment equippedItem = equipmentSlots[index].EquippedItem;
                    if (equippedItem is Bag bag && bag.HasLanternSlot)
                    {
                        BagSlotVisual[] visualSlots = bag.VisualSlots;
                        for (int slotIndex = 0; slotIndex < visualSlots.Length; ++slotIndex)
                        {
                            // Only visual slots that accept lantern-category items are checked;
                            // other bag slots add nothing.
                            if (visualSlots[slotIndex].AuthorizedTypes.Contains(Item.BagCategorySlotType.LanternSlot))
                            {
                                BagSlotVisual bagSlotVisual = visualSlots[slotIndex];
                                if (bagSlotVisual.DisplayedItem != null)
                                {
                                    // Only an item whose ID string matches exactly contributes; it
                                    // is cast to Equipment to read its resistance.
                                    if (bagSlotVisual.DisplayedItem.ItemIDString == "5100080")
                                    {
                                        // Adds on top of the game's own total, so a base of 10
                                        // plus an item resistance of 5 returns 15.
                                        __result += ((Equipment)bagSlotVisual.DisplayedItem).GetDamageResistance(_type);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    [BepInPlugin(ID, NAME, VERSION)]
    public class LanternOfSoulsBackpackMod: BaseUnityPlugin
    {
        private const String ID = "com.norlatix.LanternOfSoulsBackpackMod";
        private const string NAME = "Lantern of Souls Backpack Mod";
        private const string VERSION = "1.2";   

        internal void Awake()
        {
            Logger.Log(LogLevel.Message, "Activating Lantern of Souls Mod");

            // PatchAll applies every HarmonyPatch class in this assembly, including the postfix
            // above.
            var harmony = new Harmony(LanternOfSoulsBackpackMod.ID);
            harmony.PatchAll(Assembly.GetExecutingAssembly());

            Logger.Log(LogLevel.Message, "Lantern of Souls Mod is Activated");
        }
    }
}
