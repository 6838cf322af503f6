/*
 * Store screen for extra lives. Releasing a touch on a Life button buys the next life in order if
 * enough coins are held, then saves the new life count and reduced coin balance to PlayerPrefs and
 * refreshes CoinText. Otherwise AlertText explains why. The close button clears
 * GameEventManager.purchaseBool.
 */
using UnityEngine;

public class LifePurchase : MonoBehaviour {
	 static int coins;
	 
	void Start () {
		print(GameEventManager.noLifes+"atstart"+coins);
		// Saved coinCount is kept in units of 100, so a stored 45 shows as 4500.
		coins = PlayerPrefs.GetInt("coinCount")*100;
		GameObject.Find("CoinText").guiText.text = ""+coins;
	}
	
	void Update () {
		print(GameEventManager.noLifes+"<<<<<<<<<<<lifes" );
		print(GameEventManager.coinCount+"<<<<<<<<<<<coins" );
		int noTouches = Input.touchCount;
		if(noTouches>0)
		{
			   Touch touch = Input.GetTouch(0);
			 
			    if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Ended && guiTexture.enabled==true)   
			        {
						if(guiTexture.name =="close"){
							GameEventManager.purchaseBool=false;
						}
						else if(GameEventManager.noLifes<3){
							if(guiTexture.name =="Life01"){
								// Coins are checked before life order, so a short balance reports
								// Not Enough Coins even when the wrong life is tapped.
								if(coins>=3000){
									if(GameEventManager.noLifes==0){
										print("purchasewd=======first");
										GameObject.Find("AlertText").guiText.text = "";
										GameEventManager.noLifes++;
										PlayerPrefs.SetInt("Lifes",GameEventManager.noLifes);
										// Converting back to stored units and subtracting 30 costs
										// 3000 shown coins: 4500 becomes a stored 15, shown as
										// 1500.
										PlayerPrefs.SetInt("coinCount",coins/100-30);
										coins = PlayerPrefs.GetInt("coinCount")*100;
										GameObject.Find("CoinText").guiText.text = ""+coins;
									}else if(GameEventManager.noLifes>0){
										GameObject.Find("AlertText").guiText.text = "First Life Exists!!!";
									}
								}else{
									GameObject.Find("AlertText").guiText.text = "Not Enough Coins!!!";
								}
							}
							if(guiTexture.name =="Life02"){
								if(coins>=5000){
									if(GameEventManager.noLifes==1){
										print("purchasewd=======seconddd");
										GameObject.Find("AlertText").guiText.text = "";
										GameEventManager.noLifes++;
										PlayerPrefs.SetInt("Lifes",GameEventManager.noLifes);
										// Life02 needs exactly one life and costs 50 stored units,
										// 5000 shown; Life03 needs two lives and costs 100 units.
										PlayerPrefs.SetInt("coinCount",coins/100-50);
										coins = PlayerPrefs.GetInt("coinCount")*100;
										GameObject.Find("CoinText").guiText.text = ""+coins;
									}else if(GameEventManager.noLifes>1){
										GameObject.Find("AlertText").guiText.text = "Second Life Exists!!!";
									}else{
										GameObject.Find("AlertText").guiText.text = "Purchase First Life!!!";
									}
								}else{
									GameObject.Find("AlertText").guiText.text = "Not Enough Coins!!!";
								}
							}
							if(guiTexture.name =="Life03"){
								if(coins>=10000){
									if(GameEventManager.noLifes==2){
										GameObject.Find("AlertText").guiText.text = "";
										GameEventManager.noLifes++;
										PlayerPrefs.SetInt("Lifes",GameEventManager.noLifes);
										PlayerPrefs.SetInt("coinCount",coins/100-100);
										coins = PlayerPrefs.GetInt("coinCount")*100;
										GameObject.Find("CoinText").guiText.text = ""+coins;
									}else{
										GameObject.Find("AlertText").guiText.text = "Purchase Second Life!!!";
									}
								}else{
									GameObject.Find("AlertText").guiText.text = "Not Enough Coins!!!";
								}
							}
						}else{
							GameObject.Find("AlertText").guiText.text = "Full Health!!!";
						}
			        }
				}
	}
}
