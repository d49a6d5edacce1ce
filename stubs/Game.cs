// Plain stand-in for the game's classes that the plug-in uses; the game itself is not rebuilt.
using System.Collections.Generic;
using System.Linq;

public class DamageType
{
    public enum Types { Physical, Fire, Frost }
}

public class Item
{
    public enum BagCategorySlotType { LanternSlot }
    public string ItemIDString;
}

public class Equipment : Item
{
    public Dictionary<DamageType.Types, float> Resistances = new Dictionary<DamageType.Types, float>();

    public float GetDamageResistance(DamageType.Types type)
    {
        Resistances.TryGetValue(type, out float resistance);
        return resistance;
    }
}

public class Weapon : Equipment { }

public class Bag : Equipment
{
    public bool HasLanternSlot;
    public BagSlotVisual[] VisualSlots;
}

public class BagSlotVisual
{
    public Item.BagCategorySlotType[] AuthorizedTypes;
    public Item DisplayedItem;
}

public class EquipmentSlot
{
    public Equipment EquippedItem;
}

public class CharacterEquipment
{
    public EquipmentSlot[] EquipmentSlots;

    public bool HasItemEquipped(int index) => EquipmentSlots[index].EquippedItem != null;

    // The worn gear's total, which the plug-in's postfix adds to.
    public float GetEquipmentDamageResistance(DamageType.Types _type) =>
        EquipmentSlots.Where((slot, index) => HasItemEquipped(index)).Sum(slot => slot.EquippedItem.GetDamageResistance(_type));
}
