// Stand-in for NGUI's example inventory: item kinds in databases, items with a quality and a level, and an equipment of slots.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem
{
	public int id;
	public string name;
	public int slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public readonly InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem baseItem) { this.baseItem = baseItem; }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list { get { return Engine.Live().OfType<InvDatabase>().ToList(); } }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list) foreach (InvBaseItem item in db.items) if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	public readonly Dictionary<int, InvGameItem> equipped = new Dictionary<int, InvGameItem>();

	// Puts the item in its slot and returns the one it replaced.
	public InvGameItem Equip(InvGameItem item)
	{
		InvGameItem old;
		equipped.TryGetValue(item.baseItem.slot, out old);
		equipped[item.baseItem.slot] = item;
		return old;
	}
}
