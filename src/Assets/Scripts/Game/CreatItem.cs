/*
 * Spawns one random pickup prefab, loaded from Resources, at this object's position.
 */
using UnityEngine;

public class CreatItem : MonoBehaviour {
	private bool isJy;
	public void setJy(bool isjy){
		isJy = isjy;
	}
	public bool getJy(){
		return isJy;
	}
	public void ItemCreat(){
		// The integer Range excludes its maximum, so a is 0 to 4, each equally likely.
		int a = Random.Range(0,5);
		GameObject go = null;
		switch (a) {
		case 0:
			go = (GameObject)Resources.Load("HpItem");
			break;
		case 1:
			go = (GameObject)Resources.Load("PowerItem");
			break;
		case 2:
			go = (GameObject)Resources.Load("XiItem");
			break;
		case 3:
			go = (GameObject)Resources.Load("SpeedItem");
			break;
		case 4:
            go = (GameObject)Resources.Load("DartItem");
			break;
		default:
			go = (GameObject)Resources.Load("HpItem");
			break;
		}

		// The clone keeps the prefab's own rotation rather than this object's.
		Instantiate(go,transform.position,go.transform.rotation);
	}

}
