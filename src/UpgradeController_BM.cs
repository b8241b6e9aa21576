/*
 * Runs a five-category upgrade shop (bike, jersey, helmet, pants, pack), where each category has
 * ten items numbered from 1. SelectCategory sets currentCategoryIndex, reskins the item buttons
 * and reloads that category's lock flags from player prefs. chooseItem then records the item,
 * refreshes the 3D preview and specs, and calls checkLokStatsAndShowPrices, which either shows a
 * price or commits the choice to BikeUpgrade. isItemLocked and BuyItemYes turn a locked item into
 * a coin purchase, and WatchVideoSuccess counts rewarded videos toward a free unlock.
 * currentCategoryIndex, currentItemSelectedIndex and itemsLocksStatus must all describe the same
 * category.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeController_BM : MonoBehaviour
{
	
	/// <summary>
	/// Set in Awake; with several instances, the last one to wake is the one referenced.
	/// </summary>
	public static UpgradeController_BM _instance;

	public StorePage_BM storePageRef;
	public  Button[] buttons,typeButtons;
	public Button playButton;
	/// <summary>
	/// checkLokStatsAndShowPrices shows index 0 for owned items and index 1 for locked ones.
	/// </summary>
	public Sprite[] plyButtonsSkins; //select and buy

	public Text itemPriceTxt,itemPriceTxt2;
	public GameObject bikeDetails,coinImg,BuyAlert;
	public Image[] specsArray; 
	public Sprite[] specsSkins; 
	public Text _NameTxt;

	/// <summary>
	/// An entry's position here is the category index used by priceDetailsList, buttonSkins and
	/// getCurrentCategoryKey.
	/// </summary>
	private string[] selections = new string[] {"Bike","Jersey","Helmet","Pants","Pack"};

	public Scrollbar scroll;

	private string currentSelection = "Bike";
	/// <summary>
	/// UpdateSpecs indexes these eleven-entry tables by the item number itself, and each value
	/// picks a sprite from specsSkins; for example, item 2 gives 1, 2 and 4 across the three
	/// tables.
	/// </summary>
	private	int[] values = new int[] {0,3,1,2,4,3,1,0,3,4,4};
	private	int[] values2 = new int[] {3,1,2,4,3,1,0,3,3,4,4};

	private	int[] values3 = new int[] {1,2,4,3,1,0,4,0,4,4,4};

	/// <summary>
	/// UpdateSpecs reads these names at item number minus one, so item 1 gets the first name.
	/// </summary>
	string[] bikeNames = new string[] {"Blizz Ride","Lightning Bolter","Tornado" ,"Blazebird","Thunderstorm","Hazelslash"	,"Blazebird", "Tornado" ,"Lightning Bolter","Blizz Ride"};
	string[] packNames = new string[] {"SpeedRay Pack","Crimson Pack","Fire Pack" ,"Dynamo Pack","Alpha Pack","Riders Pack"	,"Millennia Pack","Esteem Pack", "Trophy Pack" ,"Ultimate Pack"};
 
	/// <summary>
	/// One table per category, in the order of selections, indexed by item number minus one; item 1
	/// costs 0 in every table.
	/// </summary>
	int[] price1 = new int[] {0,4000,6000,8000,10000,12000,	12000,15000,20000,30000};
	int[] price2 = new int[] {0,200,400,600,700,800,900,900,1000,1000};
	int[] price3 = new int[] {0,100,200,250,300,300,350,400,600,650};
	int[] price4 = new int[] {0,100,200,300,400,500,550,650,700,800};
	int[] price5 = new int[] {0,4000,6000,8000,10000,12000,12000,15000,20000,30000};

	/// <summary>
	/// Entry k holds category k's prices; AddPricesInfo only replaces each entry's price array, so
	/// the entries themselves must already exist.
	/// </summary>
	public PricesDetals[] priceDetailsList= new PricesDetals[5];
	public Text Text_Watch;
	private bool mb_Video;
	/// <summary>
	/// Holds one flag per item of the current category at index item minus one, where 1 means
	/// locked and 0 means unlocked. It stays null until Start calls getLocksStatus.
	/// </summary>
	private int[] itemsLocksStatus;
	/// <summary>
	/// Starts at 4, the pack category, so Start disables the pack buttons and loads the pack key
	/// before any SelectCategory call.
	/// </summary>
	int currentCategoryIndex = 4 ;

	[System.Serializable]
	public class  TypeSkins
	{
		public Sprite[] skins; 
	}

	/// <summary>
	/// Copies price1 through price5 into new ten-slot arrays for bike, jersey, helmet, pants and
	/// pack. It runs from Awake, before any price lookup.
	/// </summary>
	private  void AddPricesInfo ()
	{
		int i=0;
		priceDetailsList [i].price = new  int[10];
		for (int j = 0; j < price1.Length; j++) 
		{
			priceDetailsList [i].price [j] = price1 [j];

		}
		i = i + 1;

		priceDetailsList [i].price = new  int[10];
		for (int j = 0; j < price2.Length; j++) 
		{
			priceDetailsList [i].price [j] = price2 [j];
		}
		i = i + 1;

		priceDetailsList [i].price = new  int[10];
		for (int j = 0; j < price3.Length; j++) 
		{
			priceDetailsList [i].price [j] = price3 [j];
		}
		i = i + 1;

		priceDetailsList [3].price = new  int[10];
		for (int j = 0; j < price4.Length; j++)
		{
			priceDetailsList [3].price [j] = price4 [j];
		}
		i = i + 1;

		priceDetailsList [4].price = new  int[10];
		for (int j = 0; j < price5.Length; j++)
		{
			priceDetailsList [4].price [j] = price5 [j];
		}
	}
		
		[System.Serializable]
		public class  PricesDetals
		{
			public int[] price; 
		}

	/// <summary>
	/// Prices must be filled before Start or any button callback reads them.
	/// </summary>
	void Awake ()
	{
		_instance=this;
		AddPricesInfo (); 
		ShowBike ();
	}

	public  TypeSkins[] buttonSkins;

	public  int current_bikeMenu= 1;
	public  int current_jacketMenu= 1;
	public  int current_pantMenu= 1;
	public  int current_helmetMenu= 1;
	public GameObject[] bikes= new GameObject[5] ;

	void Start () 
	{
		buttons [currentCategoryIndex].interactable = false;
		typeButtons [currentCategoryIndex].interactable = false;
		updateTypeButtonSkins ();
		Invoke("SetScrolValToStart",0.5f);
		getLocksStatus();
	}

	/// <summary>
	/// Activates only bikes[current_bikeMenu - 1] and punch-scales it, hiding every other entry;
	/// with current_bikeMenu 3, bikes[2] is shown.
	/// </summary>
	void ShowBike ()
	{
		print(current_bikeMenu+":::current_bikeMenu");

		for (int i = 0; i < bikes.Length; i++) 
		{
			if (i == (current_bikeMenu - 1)) 
			{
				bikes [i].SetActive (true);
				GameObject bike = bikes[(current_bikeMenu - 1)];
				iTween.PunchScale(bike , iTween.Hash("x" , 1.2 , "y" , 1.2, "time" , 0.5 , "islocal" ,true)); 
			}
			else
			{
				bikes [i].SetActive (false);
			}
		}
	}

	private void SetScrolValToStart ()
	{
		scroll.value = 0;
	}

	public static string videosKey = "videosWatched";

	/// <summary>
	/// A name that matches no entry leaves currentCategoryIndex unchanged, even though
	/// currentSelection takes the new name.
	/// </summary>
	public void SelectCategory (string name)
	{
		currentSelection = name;
		for (int i=0; i < selections.Length; i++) 
		{
			if (selections [i] == currentSelection) {
				
				currentCategoryIndex = i;

			}

			// Re-enables every category button here, then disables only the chosen one below so it
			// reads as selected.
			buttons [i].interactable = true;
		}

		buttons [currentCategoryIndex].interactable = false;
		Debug.Log ("currentSelection" + currentSelection);

		updateTypeButtonSkins ();
		if (currentSelection == selections [0] || currentSelection == selections [4])
		{
			bikeDetails.SetActive (true);

		} else
		{
			bikeDetails.SetActive (false);
		}
		scroll.value = 0;
		resetTypeBtnsState ();
		// Later calls to chooseItem and the purchase methods index this reloaded array.
		getLocksStatus();
	}

	private void updateTypeButtonSkins ()
	{
		for (int i = 0; i < typeButtons.Length; i++) 
		{
			typeButtons [i].image.overrideSprite = buttonSkins [currentCategoryIndex].skins [i];
		}
	}

	void resetTypeBtnsState ()
	{
		for (int i = 0; i < typeButtons.Length; i++) 
		{
			typeButtons [i].interactable = true;
		}
	}

	/// <summary>
	/// numb is 1-based and must lie within the ten items. Jersey, helmet and pants change only
	/// their own menu value, so ShowBike redisplays the current bike. A pack sets all four parts to
	/// the same number; for example, pack 3 sets every menu to 3 and shows bikes[2].
	/// </summary>
	public void chooseItem (int numb)
	{
		if (Upgrade_kk .obj != null)
			Upgrade_kk.obj.showSelected (numb);

		currentItemSelectedIndex = numb;

		if (currentSelection == selections [0]) {

			current_bikeMenu = numb;
			UpdateSpecs (numb,1);

		} else if (currentSelection == selections [1])
		{
			current_jacketMenu = numb;

		} else if (currentSelection == selections [2])
		{
			current_helmetMenu = numb;
		} else if (currentSelection == selections [3])
		{
			current_pantMenu = numb;
		}
			else if (currentSelection == selections [4])
		{
			current_bikeMenu = numb;
			current_helmetMenu = numb;
			current_jacketMenu = numb;
			current_pantMenu = numb;
			UpdateSpecs (numb,2);
		}


		resetTypeBtnsState ();
		typeButtons [numb-1].interactable = false;
		print("calling from upgradecontroller_bm");
		ShowBike ();

		Debug.Log (" clicked on item"+numb);
		checkLokStatsAndShowPrices(numb);
	}

	/// <summary>
	/// Unlocks and commits the selected item as if it were bought; it runs once WatchVideoSuccess
	/// counts down to zero.
	/// </summary>
	public void UpgradeVideoSuccessEvent()
	{
		mb_Video=false;
		itemsLocksStatus[currentItemSelectedIndex-1]=0;
		PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(),itemsLocksStatus);

		playButton.image.overrideSprite=plyButtonsSkins[0];
		itemPriceTxt.text=string.Empty;
		itemPriceTxt2.text="Selected";
		coinImg.SetActive(false);
		Text_Watch.enabled=false;
		UpdateOrgBikeVals();
	}

	public void RewardVideoSuccessEvent()
	{
		StoreManager.AddCoins(500);
	}

	/// <summary>
	/// Item 1 is treated as owned without reading any lock flag. A locked item shows its category's
	/// price with the buy skin; for example, jersey item 4 shows price2[3] = 600. An unlocked item
	/// shows "Selected" and is committed through UpdateOrgBikeVals.
	/// </summary>
	private void checkLokStatsAndShowPrices(int index)
	{
		if (index == 1)
		{
			mb_Video=false;
			playButton.image.overrideSprite=plyButtonsSkins[0];
			itemPriceTxt.text=string.Empty;
			itemPriceTxt2.text="Selected";
			coinImg.SetActive(false);
			UpdateOrgBikeVals();
			Text_Watch.enabled=false;
			return;
		}

		foreach (var item in itemsLocksStatus) {
			Debug.Log ("--- showItemsLocksStatus" + item);
		}

		if (itemsLocksStatus [index - 1] == 1) 
		{
			mb_Video=false;
			playButton.image.overrideSprite=plyButtonsSkins[1];
			itemPriceTxt.text= priceDetailsList [currentCategoryIndex].price [index - 1].ToString();
			itemPriceTxt2.text= priceDetailsList [currentCategoryIndex].price [index - 1].ToString();
			coinImg.SetActive(true);
			Text_Watch.enabled=false;
		}
		else
		{			
			mb_Video=false;
			playButton.image.overrideSprite=plyButtonsSkins[0];
			itemPriceTxt.text=string.Empty;
			itemPriceTxt2.text="Selected";
			coinImg.SetActive(false);
			UpdateOrgBikeVals();
			Text_Watch.enabled=false;
		}
	}

	/// <summary>
	/// Copies only the current category's menu value into BikeUpgrade's static fields, while a pack
	/// copies all four. Only item 1 or an item whose flag is 0 reaches this method.
	/// </summary>
	private void UpdateOrgBikeVals ()
	{
		Debug.Log (current_bikeMenu + "==  currentCategoryIndex in UpdateOrg BikeVals==="+currentCategoryIndex);
		if (currentCategoryIndex == 0) {
			BikeUpgrade.current_bike = current_bikeMenu;
		} else if (currentCategoryIndex == 1)
		{
			BikeUpgrade.current_jacket = current_jacketMenu;
		}
		else if (currentCategoryIndex == 2)
		{
			BikeUpgrade.current_helmet = current_helmetMenu;
		} else if (currentCategoryIndex == 3)
		{
			BikeUpgrade.current_pant = current_pantMenu;
		}
		else if (currentCategoryIndex == 4)
		{
			BikeUpgrade.current_bike = current_bikeMenu;
			BikeUpgrade.current_jacket = current_jacketMenu;
			BikeUpgrade.current_helmet = current_helmetMenu;
			BikeUpgrade.current_pant = current_pantMenu;
		}
	}

	/// <summary>
	/// Returns false when nothing is chosen yet (0), for item 1, or for an unlocked item. For a
	/// locked item it returns true in both branches: if totalCoins covers the price it opens the
	/// buy alert, otherwise it opens the store marked as coming from "upgrade". For example, helmet
	/// item 5 costs 300, so 300 coins opens the alert.
	/// </summary>
	public bool isItemLocked()
	{
		bool locked =true;

		if (currentItemSelectedIndex == 0 || currentItemSelectedIndex==1)
		{
			locked=false;
		}
		 else if (itemsLocksStatus [currentItemSelectedIndex - 1] == 0) 
		{
			locked=false;
		}
		else
		{
			Debug.Log (" Item Price"+priceDetailsList [currentCategoryIndex].price [currentItemSelectedIndex - 1 	]+"  totalCoins"+StoreManager.totalCoins); 
			if(priceDetailsList [currentCategoryIndex].price [currentItemSelectedIndex - 1	]<=	StoreManager.totalCoins)
			{
		 		showBuyAlert();
			}
			else
			{
				locked = true;
				Debug.Log(" No sufficientCoins show Store");
				UpgradePage_BikeMaster.instance.Close();
				storePageRef.camefrom="upgrade";
				storePageRef.Open();
			}
		}

		return locked;
	}

	private void showBuyAlert()
	{
		BuyAlert.SetActive (true);
	}

	/// <summary>
	/// Deducts the selected item's price, clears its flag and saves the category's array. It then
	/// reruns checkLokStatsAndShowPrices, which now takes the unlocked branch and commits the item.
	/// </summary>
	public void BuyItemYes()
	{
		
		BuyAlert.SetActive (false);
	 
		StoreManager.DeductCoins(priceDetailsList[currentCategoryIndex].price [currentItemSelectedIndex - 1]);
		Debug.Log("getCurrentCategoryKey"+getCurrentCategoryKey()+" total "+itemsLocksStatus.Length);

		Debug.Log("  bef Val"+itemsLocksStatus[currentItemSelectedIndex-1]);
		itemsLocksStatus[currentItemSelectedIndex-1]=0;
		PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(),itemsLocksStatus);
		Debug.Log("  aft Val"+itemsLocksStatus[currentItemSelectedIndex-1]);

		checkLokStatsAndShowPrices(currentItemSelectedIndex);
	}

	public void BuyItemNo()
	{
		BuyAlert.SetActive (false);
	}

	/// <summary>
	/// Reads the current category's flag array through PlayerPrefManager; it must run after every
	/// change of currentCategoryIndex.
	/// </summary>
	private void getLocksStatus()
	{
		Debug.Log("  "+PlayerPrefs.HasKey(getCurrentCategoryKey()));
		itemsLocksStatus=PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(),1,5);
		Debug.Log("kkkkkkkkkk_______status"+itemsLocksStatus.Length+" currentCat "+getCurrentCategoryKey());

	}

	/// <summary>
	/// Maps category indexes 0 to 4 onto the PlayerPrefManager key for that category's unlock
	/// flags.
	/// </summary>
	string getCurrentCategoryKey()
	{
		string key = string.Empty;
		if(currentCategoryIndex == 0	)
		{  
			key = PlayerPrefManager.bikesUnlocked;
		}else
		if(currentCategoryIndex == 1)
		{  
			key = PlayerPrefManager.shirtsUnlocked;
		}else
		if(currentCategoryIndex == 2)
		{  
			key = PlayerPrefManager.helmetsUnlocked;
		}else
		if(currentCategoryIndex == 3)
		{  
			key = PlayerPrefManager.pantsUnlocked;
		}else
		if(currentCategoryIndex == 4)
		{  
			key = PlayerPrefManager.totalPacksUnlocked;
		}
		return key;
	}

	/// <summary>
	/// A type of 1 takes the name from bikeNames; any other value takes it from packNames.
	/// </summary>
	void UpdateSpecs(int numm,int type)
	{
		specsArray[0].overrideSprite = specsSkins [values [numm]];
		specsArray[1].overrideSprite = specsSkins [values2 [numm]];
		specsArray[2].overrideSprite = specsSkins [values3 [numm]];
	
		if (type == 1) {
			
			_NameTxt.text = bikeNames [numm-1];
		
		} else {
			_NameTxt.text = packNames [numm-1];
		}
	}
		
		private int currentItemSelectedIndex;

	/// <summary>
	/// Creates the counter at 5 on first use; the text changes only while the counter is above
	/// zero.
	/// </summary>
	private void Set5VideoBtnText()
	{
		if(!PlayerPrefs.HasKey(videosKey))
		{
			PlayerPrefs.SetInt(videosKey,5);
		}

		if(PlayerPrefs.GetInt(videosKey)>0	)
		{
			itemPriceTxt2.text="Watch "+PlayerPrefs.GetInt(videosKey,5)+" Videos to Unlock";
		}
	}
	/// <summary>
	/// Decrements the stored count, refreshes the text and unlocks the current item once the count
	/// reaches zero or below, then returns the count as text. From a fresh start, the first call
	/// stores 4 and the fifth stores 0, which triggers UpgradeVideoSuccessEvent.
	/// </summary>
	public string WatchVideoSuccess()
	{
		Debug.Log("watchSuccess::");
		int videos=PlayerPrefs.GetInt(videosKey,5);
		videos=videos-1;
		PlayerPrefs.SetInt(videosKey,videos);
		Set5VideoBtnText();
		Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey,5));
		if(PlayerPrefs.GetInt(videosKey,5)<=0)
		{
			UpgradeVideoSuccessEvent ();
		}
		return PlayerPrefs.GetInt(videosKey,5)+string.Empty;
	}
	public Text Text_5Video;
	}
