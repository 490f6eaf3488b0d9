/*
 * Runs the shop screen. On start it registers three notification listeners and fills in the coin
 * balance, the three power-up level sprites, the upgrade prices and the no-ads price from the
 * Android store inventory. Upgrade buttons spend coins held in SingletonPlayerPref, save them and
 * refresh the labels; when coins run short, the player is offered a coin package whose id waits in
 * PackageToBuy until the dialog is answered. Purchase results arrive through OnBoughtItem and
 * rewarded-video results through OnVideoShown. Scene changes finish when OnFadeOutDone calls
 * LoadLastScene with the name stored earlier in NextSceneToLoad.
 */
using UnityEngine;
using UnionAssets.FLE;

		 
public class ShopMenu : MonoBehaviour {

				/// <summary>
				/// Base step of the upgrade price curve computed in GetPriceByLevel.
				/// </summary>
				private const int UPGRADE_PRICE = 25;
				private const int FREE_COINS_REWARD = 25;
				/// <summary>
				/// Its child UILabel shows the coin balance; OnBoughtComplete parses that text back
				/// to an int, so it must only ever hold what SetCoins writes.
				/// </summary>
				public GameObject Coins;
				public UISprite NitroProgress;
				public UILabel NitroPrice;
				public UISprite MagnetProgress;
				public UILabel MagnetPrice;
				public UISprite DoubleScoreProgress;
				public UILabel DoubleScorePrice;
				public UILabel PriceNoAds;
				private SceneFade sceneFade;
				public AudioClip coinReward;
				/// <summary>
				/// Created once in Start and reused; OnMessageClose overwrites its type before
				/// posting it.
				/// </summary>
				private Notification message;
				

				void Start () {

								message = new Notification(NotificationType.OnSpawnEnemy);
								sceneFade = GameObject.Find("SceneFade").GetComponent<SceneFade>();
								// Each listener added here is removed in OnDestroy, so the two
								// lists must stay matched.
								NotificationCenter.defaultCenter.addListener(LoadLastScene, NotificationType.OnFadeOutDone);
								NotificationCenter.defaultCenter.addListener(OnBoughtComplete, NotificationType.OnBoughtItem);
								NotificationCenter.defaultCenter.addListener(GiveFreeCoins, NotificationType.OnVideoShown);
								SetPowerUps();

								SetCoins();
								SetPriceLabelByLevel(NitroPrice,SingletonPlayerPref.GetNitroLevelByElement());
								SetPriceLabelByLevel(MagnetPrice,SingletonPlayerPref.GetMagnetLevelByElement());
								SetPriceLabelByLevel(DoubleScorePrice,SingletonPlayerPref.GetScoreLevelByElement());

								// 0 means no-ads is not bought. On Android with a connected store
								// and loaded inventory the label shows the store's price string;
								// in every other case it shows BUY and asks the store to load.
								if(SingletonPlayerPref.Instance.NoAdsPurchased == 0)
								{
												if(Application.platform == RuntimePlatform.Android){
																if(SA_Singleton<AndroidInAppPurchaseManager>.instance.IsConnectd 
										&& SA_Singleton<AndroidInAppPurchaseManager>.instance.IsInventoryLoaded){
																				GoogleProductTemplate product = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails("com.wellanorgames.skywarsfree.noads");
																				if (product != null) {
																								PriceNoAds.text = product.price;
																				} else {
																								PriceNoAds.text = "BUY";
																								SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
																				}
																} else {
																				PriceNoAds.text ="BUY";
																				SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
																}
												} else {
																PriceNoAds.text ="BUY";
																SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
												}
								} else {
												DisableNoADs();
								}
				}

				/// <summary>
				/// Removes the three listeners from Start so the shared notification center stops
				/// calling into this destroyed object.
				/// </summary>
				void OnDestroy() {
								NotificationCenter.defaultCenter.removeListener(LoadLastScene, NotificationType.OnFadeOutDone);
								NotificationCenter.defaultCenter.removeListener(OnBoughtComplete, NotificationType.OnBoughtItem);
								NotificationCenter.defaultCenter.removeListener(GiveFreeCoins, NotificationType.OnVideoShown);
				}

				/// <summary>
				/// Only acts on Android. missingCoins is the shortfall, e.g. price 150 with 40
				/// coins gives 110.
				/// </summary>
				private void AskForCoinsPackage(int price) {
								if(Application.platform == RuntimePlatform.Android){
												int missingCoins = price - SingletonPlayerPref.Instance.Coins;
												string[] packageNames = {"com.wellanorgames.skywarsfree.stackofcoins",
																"com.wellanorgames.skywarsfree.pileofcoins",
																"com.wellanorgames.skywarsfree.vaultofcoins" };
												int[] coins = { 1500, 3000, 7500};

												for(int i = 0; i < coins.Length; i++) {

																if(SingletonPlayerPref.Instance.Coins + coins[i] >= price) {
																				if(SA_Singleton<AndroidInAppPurchaseManager>.instance.IsConnectd 
										&& SA_Singleton<AndroidInAppPurchaseManager>.instance.IsInventoryLoaded){
																								GoogleProductTemplate product = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(packageNames[i]);
																								if (product != null) {
																												AndroidDialog dialog = AndroidDialog.Create("Not enough coins!", 
																																														"You need " +  missingCoins.ToString() + " more coins. Buy " + coins[i].ToString() + " for " + product.price + "?",
																																														"Buy",
																																														"Cancel");
																												// Stored so OnBuyMoreCoinsDialogComplete knows which
																												// product to purchase once the player answers.
																												SingletonPlayerPref.Instance.PackageToBuy = packageNames[i];
																												dialog.OnComplete += OnBuyMoreCoinsDialogComplete;
																								}
																				}
																} else {
																				SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
																				AndroidMessage.Create("Not enough coins!", "You need " +  missingCoins.ToString() + " more coins. Buy more in the Store.");
																}

																break;
												}
								}

				}

				/// <summary>
				/// Only a YES answer buys; PlayerBuying is set before the purchase starts.
				/// </summary>
				private void OnBuyMoreCoinsDialogComplete(AndroidDialogResult result) {
								if(result == AndroidDialogResult.YES) {
												SingletonPlayerPref.Instance.PlayerBuying = true;
												SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SingletonPlayerPref.Instance.PackageToBuy);
								}
				}
				private void SetCoins() {
								Coins.GetComponentInChildren<UILabel>().text = SingletonPlayerPref.Instance.Coins.ToString();
				}

				private void SetPowerUps() {
								// Each sprite name is a fixed prefix plus the level number, so
								// every level needs a matching sprite; MakePixelPerfect then
								// resizes each sprite to its native size.
								NitroProgress.spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetNitroLevelByElement();
								MagnetProgress.spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetMagnetLevelByElement();
								DoubleScoreProgress.spriteName = "icono-estrella-paso-" + SingletonPlayerPref.GetScoreLevelByElement();
								NitroProgress.MakePixelPerfect();
								MagnetProgress.MakePixelPerfect();
								DoubleScoreProgress.MakePixelPerfect();
				}

				/// <summary>
				/// LoadLastScene loads NextSceneToLoad when OnFadeOutDone is posted; buttons are
				/// disabled first so a second tap cannot start another transition.
				/// </summary>
				public void GoBack(){
								AppEventHandler.DisableAllButtons(gameObject);	
								sceneFade.FadeOut();
								SingletonPlayerPref.Instance.NextSceneToLoad = "MainMenu";
								SingletonPlayerPref.Instance.ShouldFadeIn = true;
				}

				public void NoADs() {
								SingletonPlayerPref.Instance.PlayerBuying = true;
								SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.wellanorgames.skywarsfree.noads");
				}

				/// <summary>
				/// Handles both no-ads and coin purchases: if no-ads is recorded and the displayed
				/// balance still equals the stored one, the purchase is taken as the no-ads item;
				/// otherwise the balance changed and the label is refreshed.
				/// </summary>
				private void OnBoughtComplete(Notification note) {
								if(SingletonPlayerPref.Instance.NoAdsPurchased == 1 
						&& int.Parse(Coins.GetComponentInChildren<UILabel>().text)  == SingletonPlayerPref.Instance.Coins) {
												DisableNoADs();
								} else {
												SetCoins();
								}
								
				}

				/// <summary>
				/// Disabling the collider as well as the visual state stops the button from
				/// receiving clicks.
				/// </summary>
				private void DisableNoADs() {
								PriceNoAds.text = "DONE!";
								UIButton button = PriceNoAds.GetComponentInParent<UIButton>();
								button.SetState(UIButtonColor.State.Disabled, false);
								button.collider.enabled = false;
				}

				/// <summary>
				/// Shows a rewarded ad placement; reward handling is in GiveFreeCoins, which
				/// listens on OnVideoShown.
				/// </summary>
				public void FreeCoins() {
								HZIncentivizedAd.show("free-coins");
				}

				/// <summary>
				/// level is the current level and the result is the price of the next one. After
				/// the increment, levels below 5 cost 25 per step; from 5 on the price is 150 plus
				/// 50 per step past 5. Traced: level 0 costs 25, 3 costs 100, 4 costs 150, 5 costs
				/// 200, 7 costs 300, 8 costs 350.
				/// </summary>
				private int GetPriceByLevel(int level) {
								level++;
								return level < 5 ? UPGRADE_PRICE * level: (6 * UPGRADE_PRICE) + (UPGRADE_PRICE * 2 * (level % 5)); 

				}

				private void SetPriceLabelByLevel(UILabel label, int level) {
								int price = GetPriceByLevel(level);
								// 350 is the price at level 8, the cap the upgrade methods
								// enforce, so a maxed power-up shows --- and its button is
								// disabled.
								if(price < 350) {
												label.text = price.ToString();
								} else {
												label.text = "---";
												UIButton button = label.GetComponentInParent<UIButton>();
												button.SetState(UIButtonColor.State.Disabled, false);
												button.collider.enabled = false;
								}
						
				}
				/// <summary>
				/// All three upgrades follow this pattern. The price is for currLevel and the guard
				/// stops at level 8. On success the level is stored and the coins deducted and
				/// saved, then the label, balance and sprites refresh. E.g. level 2 with 100 coins
				/// pays 75, leaving 25, and the label shows the level-3 price of 100.
				/// </summary>
				public void UpgradeNitro() {
								int currLevel = SingletonPlayerPref.GetNitroLevelByElement();
								int price = GetPriceByLevel(currLevel);
								if(currLevel < 8) {
												if(SingletonPlayerPref.Instance.Coins >= price) {
																SingletonPlayerPref.SetNitroLevelByElement(currLevel + 1);
																SingletonPlayerPref.Instance.Coins -= price;
																SingletonPlayerPref.Instance.Save();
																SetPriceLabelByLevel(NitroPrice, currLevel + 1);
																SetCoins();
																SetPowerUps();
												} else {
																AskForCoinsPackage(price);
												}
								}
						

				}

				/// <summary>
				/// Same flow as UpgradeNitro, applied to the magnet level.
				/// </summary>
				public void UpgradeMagnet() {
								int currLevel = SingletonPlayerPref.GetMagnetLevelByElement();
								int price = GetPriceByLevel(currLevel);
								if(currLevel < 8) {
												if(SingletonPlayerPref.Instance.Coins >= price) {
																SingletonPlayerPref.SetMagnetLevelByElement(currLevel + 1);
																SingletonPlayerPref.Instance.Coins -= price;
																SingletonPlayerPref.Instance.Save();
																SetPriceLabelByLevel(MagnetPrice, currLevel + 1);
																SetCoins();
																SetPowerUps();
												} else {
																AskForCoinsPackage(price);
												}
								}
						
				}

				/// <summary>
				/// Same flow as UpgradeNitro, applied to the double-score level.
				/// </summary>
				public void UpgradeDoubleScore() {
								int currLevel = SingletonPlayerPref.GetScoreLevelByElement();
								int price = GetPriceByLevel(currLevel);
								if(currLevel < 8){
												if(SingletonPlayerPref.Instance.Coins >= price) {
																SingletonPlayerPref.SetScoreLevelByElement(currLevel + 1);
																SingletonPlayerPref.Instance.Coins -= price;
																SingletonPlayerPref.Instance.Save();
																SetPriceLabelByLevel(DoubleScorePrice, currLevel + 1);
																SetCoins();
																SetPowerUps();
												} else {
																AskForCoinsPackage(price);
												}
								}
						

				}

				public void PlayGame(){
								// The first play goes to the tutorial scene and sets the flag, so
								// later plays go straight to gameplay.
								if (SingletonPlayerPref.Instance.TutorialShowedToPlayer == false){
												SingletonPlayerPref.Instance.NextSceneToLoad = "HowToPlay";
												SingletonPlayerPref.Instance.TutorialShowedToPlayer = true;
								} else {
												SingletonPlayerPref.Instance.NextSceneToLoad = "GamePlay";
								}
								AppEventHandler.DisableAllButtons(gameObject);
								sceneFade.FadeOut();
								SingletonPlayerPref.Instance.ShouldFadeIn = true;
				}




				private void GiveFreeCoins(Notification note) {
								// The notification is expected to be a BoolNotification; varBool
								// true means the video was watched, which grants 25 coins, saved
								// at once and announced with the reward sound.
								BoolNotification boolNote = note as BoolNotification;
								if(boolNote.varBool){
												SingletonPlayerPref.Instance.Coins += FREE_COINS_REWARD;
												SingletonPlayerPref.Instance.Save();
												audio.clip = coinReward;
												audio.Play();
												SetCoins();
								}else{
												AndroidMessage msg = AndroidMessage.Create("Sky Wars: Mine Airplane Combat",
				                                                                                                  "Sorry! there are no videos available at the moment.");
												
												//listen the dialog close action
												msg.addEventListener(CEvent.COMPLETE, OnMessageClose);

								}
				}

				/// <summary>
				/// Unsubscribes from the closed message, flags that an ad should be shown, and
				/// posts the reused notification as OnPressedReturnToMenu.
				/// </summary>
				void OnMessageClose (CEvent e){
								(e.dispatcher as AndroidMessage ).removeEventListener (CEvent.COMPLETE, OnMessageClose);
								SingletonPlayerPref.Instance.ShowAdRequested = true;
								message.type = NotificationType.OnPressedReturnToMenu;
								NotificationCenter.defaultCenter.postNotification(message);
				}

				/// <summary>
				/// Registered for OnFadeOutDone; the scene name comes from whichever of GoBack or
				/// PlayGame ran last.
				/// </summary>
				private void LoadLastScene(Notification note) {
								Application.LoadLevel(SingletonPlayerPref.Instance.NextSceneToLoad);
				}
				
}
