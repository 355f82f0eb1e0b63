/*
 * Runs the store panel, which slides in and out with LeanTween. It sends purchases through
 * GSSInAppPurchases with itself as the IGSSInAppPurchases callback, and PurchaseSuccessful grants
 * coins or sets flags. Rewarded videos pay 20 coins through a ConsoliAds event, subscribed in
 * Start and dropped in OnDestroy. Coins are kept in PlayerPrefs under totalCoins, and coinsText is
 * refreshed on each grant.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour,IGSSInAppPurchases {

	public GameObject[] positonObjects;
	public Text coinsText;
	public Animator[] wheelAnimation;
	public Scrollbar scrollOfShop;
	public float scrollValue;
	public GameObject unlockAllButton,removeAdsButton;
	public Menu menu;

	// Use this for initialization
	void Start () {
		coinsText.text=PlayerPrefs.GetInt(GameConstants.totalCoins,0).ToString();
		// Unsubscribed in OnDestroy so the static event does not call into a destroyed shop.
		ConsoliAds.onRewardedVideoAdShownEvent+=giveRewardOnVideo;
		// Already-bought one-time items get a disabled button tinted to 0.7 alpha; this check runs
		// only here in Start.
		if(PlayerPrefs.GetInt(GameConstants.isRemoveAds,0)==1){
			removeAdsButton.GetComponent<Button>().enabled=false;
			removeAdsButton.GetComponent<Image>().color=new Color(1,1,1,0.7f);
		}
		if(PlayerPrefs.GetInt(GameConstants.isUnlockAll,0)==1){
			unlockAllButton.GetComponent<Button>().enabled=false;
			unlockAllButton.GetComponent<Image>().color=new Color(1,1,1,0.7f);
		}
	}

	void OnDestroy(){
		ConsoliAds.onRewardedVideoAdShownEvent-=giveRewardOnVideo;
	}

	public void clickOnShopButton(){
		ConsoliGSSUtills.hideBanner();
		menu.BackToPlace();
		// The parent is shown before the slide. The wheel Animators stop once the panel reaches
		// positonObjects[0] after 2 seconds.
		transform.parent.gameObject.SetActive(true);
		LeanTween.move(gameObject,positonObjects[0].transform.position,2).setOnComplete(()=>{
			wheelAnimation[0].enabled=false;
			wheelAnimation[1].enabled=false;
		});
	}
	
	public void clickOnUnlockEverything(){
		SoundManager.instance.buttonSound(1);
		analyticsText("unlockEverything button Pressed");
		GSSInAppPurchases.PurchaseItem(GameConstants.unlockEverything,this);
	}
	
	public void clickOnSmallPackOfCoins(){
		SoundManager.instance.buttonSound(1);
		analyticsText("Buy Small pack button Pressed");
		GSSInAppPurchases.PurchaseItem(GameConstants.buySmallPack,this);
	}
	
	public void clickOnMediumPackOfCoins(){
		SoundManager.instance.buttonSound(1);
		analyticsText("Buy Medium pack button Pressed");
		GSSInAppPurchases.PurchaseItem(GameConstants.buyMediumPack,this);
	}
	
	public void clickOnLargePAckOfCoins(){		
		analyticsText("Buy Large pack button Pressed");
		SoundManager.instance.buttonSound(1);
		GSSInAppPurchases.PurchaseItem(GameConstants.buyLargePack,this);
	}
	
	public void clickOnRemoveAds(){
		SoundManager.instance.buttonSound(1);
		analyticsText("Remove ads button Pressed");
		GSSInAppPurchases.PurchaseItem(GameConstants.removeAds,this);
	}

	public void clickOnWatchVedio(){
		analyticsText("watch video button Pressed from shop dialogue");
		SoundManager.instance.buttonSound(1);
		ConsoliGSSUtills.showRewardedVideo();
	}

	public void analyticsText(string text){
		ConsoliAds.Instance.LogScreen(text);
	}

	public void giveRewardOnVideo(){
		int totalCoins=PlayerPrefs.GetInt(GameConstants.totalCoins,0);
		totalCoins=totalCoins+20;
		PlayerPrefs.SetInt(GameConstants.totalCoins,totalCoins);
		coinsText.text=totalCoins.ToString();
	}

	public void clickOnLeftButton(){
		scrollValue=scrollOfShop.value;
		// Moves the scrollbar one 0.2 step toward 0; the range check tests only the value before
		// the step.
		if(scrollValue>=0 && scrollValue<=1){
			scrollValue-=0.2f;
			scrollOfShop.value=scrollValue;
		}
	}
	
	/// <summary>
	/// A coin pack adds to the stored total through giveCoins: small 500, medium 1000, large 1500.
	/// Unknown SKUs fall through with no effect.
	/// </summary>
	public void PurchaseSuccessful(string sku){
		if(sku.Equals(GameConstants.unlockEverything)){
			PlayerPrefs.SetInt(GameConstants.isUnlockAll,1);
		}else if(sku.Equals(GameConstants.removeAds)){
			// Ads are removed at once, and the flag disables the button on later Starts.
			ConsoliGSSUtills.removeAds();
			PlayerPrefs.SetInt(GameConstants.isRemoveAds,1);
		}else if(sku.Equals(GameConstants.buySmallPack)){
			giveCoins(500);
		}else if(sku.Equals(GameConstants.buyMediumPack)){
			giveCoins(1000);
		}else if(sku.Equals(GameConstants.buyLargePack)){
			giveCoins(1500);
		}
	}
	
	/// <summary>
	/// A cancelled purchase changes nothing.
	/// </summary>
	public void PurchaseCanceled(string sku){
		
	}
	
	public void giveCoins(int coinsPurchased){
		int totalCoins=PlayerPrefs.GetInt(GameConstants.totalCoins,0);
		totalCoins=totalCoins+coinsPurchased;
		PlayerPrefs.SetInt(GameConstants.totalCoins,totalCoins);
		coinsText.text=totalCoins.ToString();
	}
	
	public void clickOnRightButton(){		
		scrollValue=scrollOfShop.value;
		// Moves the scrollbar one 0.2 step toward 1, checked the same way as the left button.
		if(scrollValue>=0 && scrollValue<=1){
			scrollValue+=0.2f;
			scrollOfShop.value=scrollValue;
		}
	}

	public void clickOnCrossButton(){		
		SoundManager.instance.buttonSound(1);
		wheelAnimation[0].enabled=true;
		wheelAnimation[1].enabled=true;
		// Closing restarts the wheels and slides the panel to positonObjects[1] over one second.
		// It then hides the parent, moves the panel to positonObjects[2] and shows the banner
		// again.
		LeanTween.move(gameObject,positonObjects[1].transform.position,1).setOnComplete(()=>{
			transform.parent.gameObject.SetActive(false);
			LeanTween.move(gameObject,positonObjects[2].transform.position,0.1f);
			ConsoliGSSUtills.showBanner();
		});
	}
}
