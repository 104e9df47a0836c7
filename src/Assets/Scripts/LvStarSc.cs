/*
 * Shows a rating on five star sprites by turning the first Lv stars white and the rest black; for
 * example, 3 gives white, white, white, black, black.
 */
using UnityEngine;

public class LvStarSc : MonoBehaviour
{
	/// <summary>
	/// All five must be assigned before setLv is called, as every case writes each one's color.
	/// </summary>
	public UISprite star1,star2,star3,star4,star5;
	public void setLv(int Lv)
	{
		switch(Lv)
		{
			case 0:
				star1.color = Color.black;
				star2.color = Color.black;
				star3.color = Color.black;
				star4.color = Color.black;
				star5.color = Color.black;
				break;
			case 1:
				star1.color = Color.white;
				star2.color = Color.black;
				star3.color = Color.black;
				star4.color = Color.black;
				star5.color = Color.black;
				break;
			case 2:
				star1.color = Color.white;
				star2.color = Color.white;
				star3.color = Color.black;
				star4.color = Color.black;
				star5.color = Color.black;
				break;
			
			case 3:
				star1.color = Color.white;
				star2.color = Color.white;
				star3.color = Color.white;
				star4.color = Color.black;
				star5.color = Color.black;
				break;
			case 4:
				star1.color = Color.white;
				star2.color = Color.white;
				star3.color = Color.white;
				star4.color = Color.white;
				star5.color = Color.black;
				break;
				
			case 5:
				star1.color = Color.white;
				star2.color = Color.white;
				star3.color = Color.white;
				star4.color = Color.white;
				star5.color = Color.white;
				break;
			
			// Values above 5 or below 0 light all five stars, the same as 5.
			default:
				star1.color = Color.white;
				star2.color = Color.white;
				star3.color = Color.white;
				star4.color = Color.white;
				star5.color = Color.white;
				break;
		}
	}
}
