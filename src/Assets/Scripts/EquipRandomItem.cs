using UnityEngine;

/// <summary>
/// Put this script on a button to randomly equip an item anywhere in the game.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;
	
	void OnClick ()
	{
		if (equipment == null) return;
		var list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		int maxQuality = 12;

		int index = Random.Range(0, list.Count);
		InvBaseItem baseItem = list[index];
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		
		equipment.Equip(item);
	}
}
