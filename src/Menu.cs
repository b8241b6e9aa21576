/*
 * Runs a shop and level-select menu. Start resets shared static flags, stores default saved values
 * through Checkgameenums, then dims locked buttons through Checklocks. Each mouse press in Update
 * goes to clickcontrol, which hit-tests the thirteen level buttons and nine buttons in each of
 * five item rows, records the previewed item in static fields, and shows either its price with the
 * Buy texture or the Available texture. Pressing Buy while a price is showing calls Checkstatus,
 * which deducts cash, sets that item's character in its saved unlock string to '1' and reruns
 * Checklocks. Each row's unlock state is a nine-character string of '0' and '1' kept in
 * PlayerPrefs.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	/// <summary>
	/// Button i (0 to 8) reads its price at index i+1, so slots 1 to 9 are used and slot 0 is never
	/// read; for example, Helmet3 (i = 2) shows helmetcost[3] = 400.
	/// </summary>
	private int[] helmetcost=new int[]{0,500,200,400,600,1000,1200,1500,2200,2800};
	private int[] trousercost=new int[]{0,500,300,500,800,1200,1500,1800,3000,4000};
	private int[] jacketcost=new int[]{0,500,300,500,800,1200,1500,1800,3000,4000};
	private int[] bikecost = new int[]{0,500,15000,25000,40000,50000,100000,120000,180000,200000};
	private int[] packcost =new int[]{0,1000,15600,26000,41600,53000,104000,124000,186000,208000};
	/// <summary>
	/// bikenumber, helmetcount, jerseycount, packcount and paintcount hold the 1-based item last
	/// clicked for preview, and they are set whether or not that item is unlocked.
	/// </summary>
	public static int bikenumber;
	public static int helmetcount;
	public static int jerseycount;
	public static int packcount;
	public static int paintcount;
	public static int Levelnumber;
	/// <summary>
	/// countbike, counthelmet, countjersey, countpack and countpaint change only when the clicked
	/// item's unlock character is '1' or a purchase succeeds, so they hold the last owned
	/// selection; Start sets each of them to 1.
	/// </summary>
	public static int countbike;
	public static int counthelmet;
	public static int countjersey;
	public static int countpack;
	public static int countpaint;
	public static int skyboxnumber;
	public static int lvldistance;
	private GUIText Cost,Earnedcash;
	private GUITexture Buy;
	private string Upgradename;
	/// <summary>
	/// ispurchased is cleared on every item click and set by a successful purchase, so one
	/// selection cannot be bought twice.
	/// </summary>
	private bool islevels,isbike,ishelmet,ispack,isjersey,ispaint,inupgrade,ispurchased,isfreecoins,isbuycoins;
	private int levelcount,camview;
	/// <summary>
	/// 1-based index of the last clicked locked item. Checkstatus resets it to 0 after a purchase,
	/// which disables Buy until another locked item is clicked.
	/// </summary>
	private int checkstatusnumber;
	public static bool Isdialymode,islevelcomplete,Iscreatenew,InCrateLvl,InDownloadLvl;
	/// <summary>
	/// The price parsed from the Cost label; it keeps the previous parse while the label reads NO
	/// CASH.
	/// </summary>
	private int costupgrade;
	void Start () {
		MainView.nowinTestMode = false;
		prevCreated.lvledit = false;
		BodyTriggerCs.EditorlevelComplete = false;
		BodyTriggerCs.Islevelcompleted = false;
		InCrateLvl = false;
		InDownloadLvl = false;
		Isdialymode = false;
		skyboxnumber = -1;
		lvldistance = 0;
		Iscreatenew= false;
		this.GetComponent<AudioSource>().Play ();
		Levelnumber = 1;
		levelcount = 0;
		bikenumber = 1;
		helmetcount = 1;
		jerseycount=1;
		packcount=1;
		paintcount=1;
		countbike = 1;
		counthelmet =1;
		countjersey = 1;
		countpack = 1;
		countpaint=1;
		camview = 1;
		Cost =GameObject.Find ("Cost").GetComponent<GUIText> ();
		Earnedcash = GameObject.Find ("Earnedcash").GetComponent<GUIText> ();
		Earnedcash.fontSize = Screen.width / 30;
		Cost.fontSize = Screen.width / 30;
		Cost.text = "";
		// A missing cash key reads as 0 here, which is the same value Checkgameenums would store.
		Earnedcash.text = ((PlayerPrefs.GetInt (gameEnum.Earnedcash)).ToString ());
		Buy = GameObject.Find ("Buy").GetComponent<GUITexture> ();
		Buy.GetComponent<GUITexture> ().texture = Resources.Load("Available") as Texture2D;
		// Checkgameenums must run before Checklocks, because Checklocks reads characters 0 to 8 of
		// all five unlock strings, and those strings must already exist with nine characters.
		Checkgameenums ();
		Checklocks();
	}
	void Update () {
		if(Input.GetMouseButtonDown (0)){
			clickcontrol (Input.mousePosition);
		}
	}
	/// <summary>
	/// GUITexture screen rects and Input.mousePosition are both in pixels, so each button is
	/// hit-tested directly against the press position. Level buttons are named Level1 to Level13;
	/// item buttons are tested in one nine-pass loop, one index per pass, and the Buy button is
	/// tested inside that same loop.
	/// </summary>
	void clickcontrol(Vector2 pos){
	
		for (int i=1; i<14; i++) {
			if (GameObject.Find ("Level"+(i)).GetComponent<GUITexture>().GetScreenRect ().Contains (pos)) {
				print ("this is level btn"+i);
				Menu_Vallavex.levelSelectionDown();
				Menu_Vallavex.upgradePageUp();
				// Levelnumber is 1-based and matches the button name. Checklocks only dims locked
				// levels, and this selection does not consult LevelsUnlocked.
				Levelnumber = i;
				iTween.MoveTo(GameObject.Find("Buy"),iTween.Hash("y",0.4f,"time",0.5f,"delay",0f,"easeType","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Cost"),iTween.Hash("y",0.46,"time",0.5f,"delay",0f,"easeType","easeInExpo"));
				iTween.MoveTo(GameObject.Find("Bikedetails"),iTween.Hash("y",0.65f,"time",0.5f,"delay",0.75f,"easeType","easeInExpo"));

			}
		}
		for(int i=0;i<9;i++){

			if (GameObject.Find ("Bike"+(i+1)).GetComponent<GUITexture>().GetScreenRect ().Contains (pos)) {
				Upgradename = "Bike";
				ispurchased = false;
				string check =PlayerPrefs.GetString(gameEnum.Bikesunlocked);
				// check[i] is the unlock flag for button i+1; '1' means the item is owned.
				var checkchar = check[i];
				bikenumber = i + 1;
				biketexturechange.isbikeclicked= true;
				GameObject.Find ("Bikedetails").GetComponent<GUITexture>().texture = Resources.Load("Bikes/Bike"+(i+1)+"details") as Texture2D;
				// The particle is spawned at Bikeparticlepos and removed after 2 seconds. BikeBody
				// drops at once, then springs back after a 0.75 s delay.
				GameObject particle =(GameObject) Instantiate(Resources.Load("HelixHealing") as GameObject,GameObject.Find("Bikeparticlepos").transform.position,GameObject.Find("Bikeparticlepos").transform.rotation);
				Destroy(particle,2f);
				iTween.MoveTo(GameObject.Find("BikeBody"),iTween.Hash("y",-1.16f,"time",0.5f,"delay",0f,"easeType","easeInExpo"));
				iTween.MoveTo(GameObject.Find("BikeBody"),iTween.Hash("y",0.0636f,"time",0.5f,"delay",0.75f,"easeType","easeOutElastic"));
				// An owned item becomes the current choice and shows no price. A locked item
				// stores its index in checkstatusnumber and shows its price; for example, a locked
				// Bike3 shows bikecost[3] = 25000.
				if(checkchar=='1'){
					countbike = i + 1;
					Cost.text ="";
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Available") as Texture2D;
				}
				else{
					checkstatusnumber = i + 1;
					Cost.text= bikecost[i+1].ToString();
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Buy") as Texture2D;
				}
			}
			if (GameObject.Find ("Helmet"+(i+1)).GetComponent<GUITexture>().GetScreenRect ().Contains (pos)) {
				helmetcount = i + 1;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Viewhelmettexture();
				Upgradename = "Helmet";
				ispurchased = false;
				print ("times" + (i + 1));
				string check =PlayerPrefs.GetString(gameEnum.Helmetsunlocked);
				var checkchar = check[i];

				if(checkchar=='1'){
					counthelmet = i + 1;
					Cost.text ="";
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Available") as Texture2D;
				}
				else{

					checkstatusnumber = i + 1;
					Cost.text= helmetcost[i+1].ToString();
				Buy.GetComponent<GUITexture>().texture = Resources.Load("Buy") as Texture2D;
				}
			}
			if (GameObject.Find ("Jacket"+(i+1)).GetComponent<GUITexture>().GetScreenRect ().Contains (pos)) {
				Upgradename="Jersey";
				ispurchased = false;
				string check =PlayerPrefs.GetString(gameEnum.Jerseyunlocked);
				var checkchar = check[i];
				
				jerseycount = i + 1;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Viewjersytexture();
				if(checkchar=='1'){
					countjersey = i + 1;
					Cost.text ="";
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Available") as Texture2D;
				}
				else{
					checkstatusnumber = i + 1;
					Cost.text= jacketcost[i+1].ToString();
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Buy") as Texture2D;
				}
			}
			if (GameObject.Find ("Pack"+(i+1)).GetComponent<GUITexture>().GetScreenRect ().Contains (pos)) {
				print(""+PlayerPrefs.GetString(gameEnum.Packsunlocked));
				Upgradename="Pack";
				ispurchased = false;
				string check =PlayerPrefs.GetString(gameEnum.Packsunlocked);
				var checkchar = check[i];
				packcount = i + 1;
				// Packs share the bike index, so the preview follows the clicked pack; when the
				// pack is owned, countbike follows as well.
				bikenumber = packcount;
				biketexturechange.isbikeclicked= true; 
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Viewpacktexture();
				GameObject particle =(GameObject) Instantiate(Resources.Load("HelixHealing") as GameObject,GameObject.Find("Bikeparticlepos").transform.position,GameObject.Find("Bikeparticlepos").transform.rotation);
				Destroy(particle,2f);
				iTween.MoveTo(GameObject.Find("BikeBody"),iTween.Hash("y",-1.16f,"time",0.5f,"delay",0f,"easeType","easeInExpo"));
				iTween.MoveTo(GameObject.Find("BikeBody"),iTween.Hash("y",0.0636f,"time",0.5f,"delay",0.75f,"easeType","easeOutElastic"));
				if(checkchar=='1'){
					countpack = i + 1;
					countbike =countpack;
					Cost.text ="";
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Available") as Texture2D;
				}
				else{
					checkstatusnumber = i + 1;
					Cost.text= packcost[i+1].ToString();
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Buy") as Texture2D;
				}
			}
			if (GameObject.Find ("Paint"+(i+1)).GetComponent<GUITexture>().GetScreenRect ().Contains (pos)) {
				// Paint buttons map to the "Trouser" upgrade, the Trouserunlocked string and
				// trousercost.
				Upgradename="Trouser";
				ispurchased = false;
				string check =PlayerPrefs.GetString(gameEnum.Trouserunlocked);
				var checkchar = check[i];
				paintcount = i + 1;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Viewpainttexture();
				if(checkchar=='1'){
					countpaint = i + 1;
					Cost.text ="";
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Available") as Texture2D;
				}
				else{
					checkstatusnumber = i + 1;
					Cost.text= trousercost[i+1].ToString();
					Buy.GetComponent<GUITexture>().texture = Resources.Load("Buy") as Texture2D;
				}
			}
			// Buy acts only when the press lands in its rect, a locked item with an index above 1
			// is selected, nothing was bought for this selection yet, and the Buy texture is named
			// BUY. The test runs once per loop pass, up to nine times per press, and the
			// ispurchased flag set by the first success stops any repeats.
			if (GameObject.Find ("Buy").GetComponent<GUITexture>().GetScreenRect ().Contains (pos) && checkstatusnumber>1 && ispurchased==false &&  GameObject.Find ("Buy").GetComponent<GUITexture>().texture.name =="BUY") {
				// "NO CASH" is not numeric, so parsing is skipped. The earlier price stays in
				// costupgrade, and Checkstatus runs again with it and shows NO CASH again.
				if(Cost.text!="NO CASH"){
					costupgrade = int.Parse(Cost.text);
				}
				if(costupgrade>0){
					Checkstatus(checkstatusnumber,costupgrade,Upgradename);
				}	
				
			}
		}
	}
	/// <summary>
	/// Compares the price with the saved cash. On success it subtracts the price, saves and shows
	/// the new total, and sets character Upgradenumber-1 of the matching unlock string. For
	/// example, with 1000 cash, buying Helmet4 (cost 600) leaves 400 and turns "100000000" into
	/// "100100000".
	/// </summary>
	void Checkstatus(int Upgradenumber,int upgradecost,string nameofupgrade){
		if (upgradecost <= PlayerPrefs.GetInt (gameEnum.Earnedcash)) {
			ispurchased = true;
			print("num and cost"+Upgradenumber+" "+upgradecost+"name "+Upgradename);
			PlayerPrefs.SetInt(gameEnum.Earnedcash,PlayerPrefs.GetInt (gameEnum.Earnedcash)-upgradecost);
			Earnedcash.text = ((PlayerPrefs.GetInt (gameEnum.Earnedcash)).ToString ());
			// Each branch is chosen by the Upgradename string that clickcontrol set when the item
			// was clicked.
			if(nameofupgrade=="Bike"){
			
			string check =PlayerPrefs.GetString(gameEnum.Bikesunlocked);
			char[] letters = check.ToCharArray ();
			letters[Upgradenumber-1] ='1';
			check = new string(letters);
			print(""+check +"kkkkkkkk ");
				PlayerPrefs.SetString(gameEnum.Bikesunlocked,check);
				// A bought item becomes the current owned choice, and its texture is applied right
				// away.
				countbike = Upgradenumber;
				biketexturechange.isbikeclicked= true;
				print("In bike");
			
			}
			if(nameofupgrade=="Helmet"){
			
			string check = PlayerPrefs.GetString(gameEnum.Helmetsunlocked);
			char[] letters = check.ToCharArray ();
			letters[Upgradenumber-1] ='1';
				check = new string(letters);
				PlayerPrefs.SetString(gameEnum.Helmetsunlocked,check);
				counthelmet=Upgradenumber;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Changehelmettexture();
				print("In Helmet");
		
			}
			if(nameofupgrade=="Jersey"){
				
				string check =PlayerPrefs.GetString(gameEnum.Jerseyunlocked);
				char[] letters = check.ToCharArray ();
				letters[Upgradenumber-1] ='1';
				check = new string(letters);
				PlayerPrefs.SetString(gameEnum.Jerseyunlocked,check);
				countjersey=Upgradenumber;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Changejersytexture();
				print("In Jersey");
				
			}
			if(nameofupgrade=="Pack"){
				
				string check =PlayerPrefs.GetString(gameEnum.Packsunlocked);
				char[] letters = check.ToCharArray ();
				letters[Upgradenumber-1] ='1';
				check = new string(letters);
				PlayerPrefs.SetString(gameEnum.Packsunlocked,check);
				countpack=Upgradenumber;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Changepacktexture();
				print("In Pack");
				
			}
			if(nameofupgrade=="Trouser"){
				
				string check =PlayerPrefs.GetString(gameEnum.Trouserunlocked);
				char[] letters = check.ToCharArray ();
				letters[Upgradenumber-1] ='1';
				check = new string(letters);
				PlayerPrefs.SetString(gameEnum.Trouserunlocked,check);
				countpaint=Upgradenumber;
				GameObject.Find("Helmetobj").GetComponent<Helmetchange>().Changepainttexture();
				print(""+check+" "+check+"num "+Upgradenumber);
				print("In Trouser");
				
			}

			// After any purchase the price clears, Buy shows Available, the lock fades are redone,
			// and checkstatusnumber 0 blocks Buy until another locked item is picked.
			Cost.text ="";
			Buy.GetComponent<GUITexture>().texture = Resources.Load("Available") as Texture2D;
			Checklocks();
			checkstatusnumber = 0;
		}
		else
		{
			// This label text is what makes clickcontrol skip int.Parse.
			Cost.text ="NO CASH";
		}
	}

	/// <summary>
	/// Writes a default only when a key is missing, so saved progress is kept. Each unlock string
	/// starts as "100000000", with the first item owned. Only the loop's first pass can find a key
	/// missing.
	/// </summary>
	void Checkgameenums(){
		if (!PlayerPrefs.HasKey (gameEnum.Score)) {
			PlayerPrefs.SetInt(gameEnum.Score,0);
				}
		if (!PlayerPrefs.HasKey (gameEnum.LevelsUnlocked)) {
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,1);
		}
		for(int i=0;i<9;i++){
		if (!PlayerPrefs.HasKey (gameEnum.Bikesunlocked)) {
			PlayerPrefs.SetString(gameEnum.Bikesunlocked,"100000000");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Helmetsunlocked)) {
			PlayerPrefs.SetString(gameEnum.Helmetsunlocked,"100000000");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Packsunlocked)) {
			PlayerPrefs.SetString(gameEnum.Packsunlocked,"100000000");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Jerseyunlocked)) {
			PlayerPrefs.SetString(gameEnum.Jerseyunlocked,"100000000");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Trouserunlocked)) {
			PlayerPrefs.SetString(gameEnum.Trouserunlocked,"100000000");
		}
		}
		if (!PlayerPrefs.HasKey (gameEnum.Earnedcash)) {
			PlayerPrefs.SetInt(gameEnum.Earnedcash,0);
		}
		if (!PlayerPrefs.HasKey (gameEnum.Likeus)) {
			PlayerPrefs.SetString(gameEnum.Likeus,"false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Share)) {
			PlayerPrefs.SetString(gameEnum.Share,"false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Download)) {
			PlayerPrefs.SetString(gameEnum.Download,"false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Booster)) {
			PlayerPrefs.SetString(gameEnum.Booster,"false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Pro)) {
			PlayerPrefs.SetString(gameEnum.Pro,"false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Super)) {
			PlayerPrefs.SetString(gameEnum.Super,"false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Mega)) {
			PlayerPrefs.SetString(gameEnum.Mega,"false");
		}
	}
	/// <summary>
	/// Levels whose number is at most LevelsUnlocked fade to full alpha and the rest fade to 0.3;
	/// for example, with LevelsUnlocked = 3, Level1 to Level3 are opaque and Level4 to Level13 are
	/// dimmed. Item buttons dim on '0' and go opaque on any other character.
	/// </summary>
	void Checklocks(){
		for (int i=0; i<13; i++) {
			if(PlayerPrefs.GetInt (gameEnum.LevelsUnlocked)>=i+1){
				iTween.FadeTo(GameObject.Find("Level"+(i+1)).gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
			else{
				iTween.FadeTo(GameObject.Find("Level"+(i+1)).gameObject,iTween.Hash("alpha",0.3f,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
		}
		for(int i=0; i<9;i++){
			string checkbike =PlayerPrefs.GetString(gameEnum.Bikesunlocked).ToString();
			string checkhelmet=PlayerPrefs.GetString(gameEnum.Helmetsunlocked).ToString();
			string checkpack =PlayerPrefs.GetString(gameEnum.Packsunlocked).ToString();
			string checkjersey =PlayerPrefs.GetString(gameEnum.Jerseyunlocked).ToString();
			string checktrouser =PlayerPrefs.GetString(gameEnum.Trouserunlocked).ToString();
			var checkbikechar = checkbike[i];
			var checkhelmetchar = checkhelmet[i];
			var checkpackchar = checkpack[i];
			var checkjerseychar = checkjersey[i];
			var checktrouserchar = checktrouser[i];
			if(checkbikechar=='0'){
				iTween.FadeTo(GameObject.Find("Bike"+(i+1)).gameObject,iTween.Hash("alpha",0.3f,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));

			}
			else{
				iTween.FadeTo(GameObject.Find("Bike"+(i+1)).gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
			if(checkhelmetchar=='0'){
				iTween.FadeTo(GameObject.Find("Helmet"+(i+1)).gameObject,iTween.Hash("alpha",0.3f,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
				
			}
			else{
				iTween.FadeTo(GameObject.Find("Helmet"+(i+1)).gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
			if(checkpackchar=='0'){
				iTween.FadeTo(GameObject.Find("Pack"+(i+1)).gameObject,iTween.Hash("alpha",0.3f,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
				
			}
			else{
				iTween.FadeTo(GameObject.Find("Pack"+(i+1)).gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
			if(checkjerseychar=='0'){
				iTween.FadeTo(GameObject.Find("Jacket"+(i+1)).gameObject,iTween.Hash("alpha",0.3f,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
				
			}
			else{
				iTween.FadeTo(GameObject.Find("Jacket"+(i+1)).gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
			if(checktrouserchar=='0'){
				iTween.FadeTo(GameObject.Find("Paint"+(i+1)).gameObject,iTween.Hash("alpha",0.3f,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
				
			}
			else{
				iTween.FadeTo(GameObject.Find("Paint"+(i+1)).gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f,"easetype","easeOutExpo"));
			}
		}
	}
}
