/*
 * Turns payment result strings into in-game rewards. Each handler matches the string, updates
 * MainInfro values such as CryNumber, Heart_Number or is_Heart_infinite, saves them to PlayerPrefs
 * under MainValue keys, and broadcasts a short tag through ReceivePay (or RelifeRV) to this object
 * and its children. Several results only broadcast and leave the unlock to the receiver, such as
 * playswich. PayGame also grants a one-time first-purchase bonus.
 */
using System;
using UnityEngine;


public class PayMsg : MonoBehaviour {
	
	void PayGame2(string money)
	{
		// A string that matches none of these branches changes nothing and broadcasts nothing.
		if(money.Equals("4")) 
		{
			MainInfro.CryNumber += 50;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay","4");
		} 
		else if(money.Equals("magic"))
		{
		    gameObject.BroadcastMessage("ReceivePay","magic");
		   
		}
		
		else if(money.Equals("lvup")) 
		{
		    gameObject.BroadcastMessage("ReceivePay","lvup");
		}
 
		
	}
	
	void PayGame(string result)
	{
		// An unmatched result grants nothing here, but the first-purchase block after the switch
		// still runs.
		switch(result)
		{
			case "<PAY_CODE_01>":  
				                    MainInfro.CryNumber += 20;
									PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
									gameObject.BroadcastMessage("ReceivePay","001");
								    break;
			case "<PAY_CODE_02>":  
			                        MainInfro.CryNumber += 50;
									PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
									gameObject.BroadcastMessage("ReceivePay","002");	
								    break;
			case "<PAY_CODE_03>":  
			                        // The heart count is set to 5, not increased by 5, so any
			                        // existing count is replaced.
			                        MainInfro.Heart_Number=5;
									PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
									PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			                        gameObject.BroadcastMessage("ReceivePay","003");
			                        break;
			case "<PAY_CODE_08>":
			                        gameObject.BroadcastMessage("ReceivePay","magic");
			                        break;
			                        
			case "<PAY_CODE_10>":  
			                        gameObject.BroadcastMessage("ReceivePay","lvup");
			                        break;
			
			case "<PAY_CODE_13>":  
			                        // This case sends RelifeRV instead of ReceivePay, so only
			                        // components that define RelifeRV react.
			                        gameObject.BroadcastMessage("RelifeRV","009");
			                        break;

			//ShopPanel
			case "<PAY_CODE_04>":
			                        // This marks hearts as infinite and saves the flag, then
			                        // reuses the same "003" tag as the heart refill above.
			                        MainInfro.is_Heart_infinite = 1;
									MainInfro.Heart_Number = 5;
									PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
									PlayerPrefs.SetInt(MainValue.HEART_INFINITE, 1);
									PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			                        gameObject.BroadcastMessage("ReceivePay", "003");
			                        break;

			case "<PAY_CODE_05>":
			                        gameObject.BroadcastMessage("ReceivePay", "005");
			                        break;
			
			case "<PAY_CODE_07>":
			                        gameObject.BroadcastMessage("ReceivePay", "acher");
			                        break;

			case "<PAY_CODE_06>":
			                        gameObject.BroadcastMessage("ReceivePay", "006");
			                        break;

			case "<PAY_CODE_12>":
			                        gameObject.BroadcastMessage("ReceivePay", "012");
			                        break;


			case "<PAY_CODE_11>":
			                        gameObject.BroadcastMessage("ReceivePay", "011");
			                        break;
			
			case "<PAY_CODE_14>":
			                        gameObject.BroadcastMessage("ReceivePay", "014");
			                        break;
		}

		//首次购买额外奖励
		if (MainInfro.isFirst == 0)
		{
			// This runs after any result, whether or not it matched. Because isFirst is set to 1
			// both in memory and in PlayerPrefs, the "first" tag is sent only once, including
			// across sessions.
			gameObject.BroadcastMessage("ReceivePay", "first");
			MainInfro.isFirst = 1;
			PlayerPrefs.SetInt(MainValue.ISFIRST, 1);
		}
	}
}
