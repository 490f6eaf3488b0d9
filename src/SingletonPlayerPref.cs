using UnityEngine;

public class SingletonPlayerPref
{

	public const int SoundOn = 1;
	public const int SoundOff = 0;

	// player score
	private int ScoreUser = 0;

	// player high score
	private int HighScoreUser = 0;

	// player's sound option
	private int SoundOptionUser = SoundOn;

	// the next scene to be loaded (used on Loader scene)
	private string NextScene = string.Empty;

	// the last scene loaded
	private string LastScene = string.Empty;

	// was the second plane purchased
	private int SecondPurchaseDone = 0;

	// was the third plane purchased
	private int ThirdPurchaseDone = 0;

	// was the forth plane purchased
	private int FourthPurchaseDone = 0;

	// was the package with unlock all planes purchased
	private int UnlockAllPurchaseDone = 0;

	// is the game removing the ads?
	private int NoAdsPurchaseDone = 0;

	// coin balance.
	private int coins = 0;

	// quantity of coins recolected on the current run (on game)
	private int coinsRecolected = 0;

	// current nitro level index for the first airplane
	private int firstNitroLevel = 0;

	// current magnet level index for the first airplane
	private int firstMagnetLevel = 0;

	// current score level index for the first airplane
	private int firstScoreLevel = 0;

	// current nitro level index for the second airplane
	private int secondNitroLevel = 0;

	// current magnet level index for the second airplane
	private int secondMagnetLevel = 0;

	// current score level index for the second airplane
	private int secondScoreLevel = 0;

	// current nitro level index for the third airplane
	private int thirdNitroLevel = 0;

	// current magnet level index for the third airplane
	private int thirdMagnetLevel = 0;

	// current score level index for the third airplane
	private int thirdScoreLevel = 0;

	// current nitro level index for the forth airplane
	private int forthNitroLevel = 0;

	// current magnet level index for the forth airplane
	private int forthMagnetLevel = 0;

	// current score level index for the forth airplane
	private int forthScoreLevel = 0;

	// player connection to Google Play Games
	private int GooglePlayConnected = 0;

	// is tutorial active?
	private bool TutorialShowed = false;

	// in the process of buying something?
	private bool PlayerInBuyingProcess = false;

	// is multiplayer mode activated?
	private bool MultiplayerMode = false;

	// badge on the game
	private int BadgeCount = 0;

	// If the game is taking the player to the leaderboard
	private bool LoginFromLeaderboard = false;

	// Which character was selected on the menu.
	private int AirplaneSelectedIndex = 0;

	// Number of Achievements Unlocked
	private int AchievementsUnlocked = 0;

	// What package is the player going to buy
	private string packageToBuy = string.Empty;

	// should show the level transition effect?
	private bool PerformFadeIn = false;

	// was the ad shown on the end game?
	private bool ShouldShowAndAd = false;

	// should Show a video to gain a reward?
	private bool VideoShown = false;

	// Google Play connection attempts
	private int connectionAttemps = 0;

	// Use this for initialization
	private SingletonPlayerPref ()
	{

	}


	static private SingletonPlayerPref instance = null;

	// Instance accessor
	static public SingletonPlayerPref Instance {
		get {

			if (instance == null) {
				instance = new SingletonPlayerPref ();
				instance.Load ();
			}

			return instance;
		}
	}

	public static SingletonPlayerPref GetInstance ()
	{
		if (instance == null) {
			instance = new SingletonPlayerPref ();
			instance.Load ();
		}

		return instance;
	}

	public void Load ()
	{
		// Player's score
		if (PlayerPrefs.HasKey ("ScoreUser"))
			ActualScore = PlayerPrefs.GetInt ("ScoreUser");
		else
			PlayerPrefs.SetInt ("ScoreUser", ActualScore);

		// Player's high score
		if (PlayerPrefs.HasKey ("HighScoreUser"))
			HighScore = PlayerPrefs.GetInt ("HighScoreUser");
		else
			PlayerPrefs.SetInt ("HighScoreUser", HighScore);

		// Player's sound prefs (On or Off?)
		if (PlayerPrefs.HasKey ("SoundOptionUser"))
			SoundOption = PlayerPrefs.GetInt ("SoundOptionUser");
		else
			PlayerPrefs.SetInt ("SoundOptionUser", SoundOption);

		// Second plane purchased?
		if (PlayerPrefs.HasKey ("SecondPurchaseDone"))
			SecondPlanePurchased = PlayerPrefs.GetInt ("SecondPurchaseDone");
		else
			PlayerPrefs.SetInt ("SecondPurchaseDone", SecondPlanePurchased);
	
		// Third plane purchased?
		if (PlayerPrefs.HasKey ("ThirdPurchaseDone"))
			ThirdPlanePurchased = PlayerPrefs.GetInt ("ThirdPurchaseDone");
		else
			PlayerPrefs.SetInt ("ThirdPurchaseDone", ThirdPlanePurchased);

		// Fourth plane purchased?
		if (PlayerPrefs.HasKey ("FourthPurchaseDone"))
			FourthPlanePurchased = PlayerPrefs.GetInt ("FourthPurchaseDone");
		else
			PlayerPrefs.SetInt ("FourthPurchaseDone", FourthPlanePurchased);

		// Unlock all purchased?
		if (PlayerPrefs.HasKey ("UnlockAllPurchaseDone"))
			UnlockAllPurchased = PlayerPrefs.GetInt ("UnlockAllPurchaseDone");
		else
			PlayerPrefs.SetInt ("UnlockAllPurchaseDone", UnlockAllPurchased);

		// No ads package purchased?
		if (PlayerPrefs.HasKey ("NoAdsPurchaseDone"))
			NoAdsPurchased = PlayerPrefs.GetInt ("NoAdsPurchaseDone");
		else
			PlayerPrefs.SetInt ("NoAdsPurchaseDone", NoAdsPurchased);

		// Player's coin balance
		if (PlayerPrefs.HasKey ("Coins"))
			Coins = PlayerPrefs.GetInt ("Coins");
		else
			PlayerPrefs.SetInt ("Coins", Coins);
	
		// Player's first nitro level 
		if (PlayerPrefs.HasKey ("1NL"))
			firstNitroLevel = PlayerPrefs.GetInt ("1NL");
		else
			PlayerPrefs.SetInt ("1NL", firstNitroLevel);

		// Player's first magnet level 
		if (PlayerPrefs.HasKey ("1ML"))
			firstMagnetLevel = PlayerPrefs.GetInt ("1ML");
		else
			PlayerPrefs.SetInt ("1ML", firstMagnetLevel);

		// Player's first score muliplier level 
		if (PlayerPrefs.HasKey ("1SL"))
			firstScoreLevel = PlayerPrefs.GetInt ("1SL");
		else
			PlayerPrefs.SetInt ("1SL", firstScoreLevel);

		// Player's second nitro level 
		if (PlayerPrefs.HasKey ("2NL"))
			secondNitroLevel = PlayerPrefs.GetInt ("2NL");
		else
			PlayerPrefs.SetInt ("2NL", secondNitroLevel);

		// Player's second magnet level 
		if (PlayerPrefs.HasKey ("2ML"))
			secondMagnetLevel = PlayerPrefs.GetInt ("2ML");
		else
			PlayerPrefs.SetInt ("2ML", secondMagnetLevel);

		// Player's second score muliplier level 
		if (PlayerPrefs.HasKey ("2SL"))
			secondScoreLevel = PlayerPrefs.GetInt ("2SL");
		else
			PlayerPrefs.SetInt ("2SL", secondScoreLevel);

		// Player's third nitro level 
		if (PlayerPrefs.HasKey ("3NL"))
			thirdNitroLevel = PlayerPrefs.GetInt ("3NL");
		else
			PlayerPrefs.SetInt ("3NL", thirdNitroLevel);

		// Player's third magnet level 
		if (PlayerPrefs.HasKey ("3ML"))
			thirdMagnetLevel = PlayerPrefs.GetInt ("3ML");
		else
			PlayerPrefs.SetInt ("3ML", thirdMagnetLevel);

		// Player's third score muliplier level 
		if (PlayerPrefs.HasKey ("3SL"))
			thirdScoreLevel = PlayerPrefs.GetInt ("3SL");
		else
			PlayerPrefs.SetInt ("3SL", thirdScoreLevel);

		// Player's forth nitro level 
		if (PlayerPrefs.HasKey ("4NL"))
			forthNitroLevel = PlayerPrefs.GetInt ("4NL");
		else
			PlayerPrefs.SetInt ("4NL", forthNitroLevel);

		// Player's forth magnet level 
		if (PlayerPrefs.HasKey ("4ML"))
			forthMagnetLevel = PlayerPrefs.GetInt ("4ML");
		else
			PlayerPrefs.SetInt ("4ML", forthMagnetLevel);

		// Player's forth score muliplier level 
		if (PlayerPrefs.HasKey ("4SL"))
			forthScoreLevel = PlayerPrefs.GetInt ("4SL");
		else
			PlayerPrefs.SetInt ("4SL", forthScoreLevel);
		
		// Player's google play attemps
		if (PlayerPrefs.HasKey ("PlayerConnectionAttemps"))
			PlayerConnectionAttemps = PlayerPrefs.GetInt ("PlayerConnectionAttemps");
		else
			PlayerPrefs.SetInt ("PlayerConnectionAttemps", PlayerConnectionAttemps);
				
		// Player's google play connection
		if (PlayerPrefs.HasKey ("GooglePlayConnectedToService"))
			PlayerConnected = PlayerPrefs.GetInt ("GooglePlayConnectedToService");
		else
			PlayerPrefs.SetInt ("GooglePlayConnectedToService", PlayerConnected);

		// Player's unlocked achievements
		if (PlayerPrefs.HasKey ("Achievements"))
			PlayerAchievements = PlayerPrefs.GetInt ("Achievements");
		else
			PlayerPrefs.SetInt ("Achievements", PlayerAchievements);
	}


	public void Save ()
	{
		// Save all info in case of the player adding new info
		// Score of the player (actual)
		PlayerPrefs.SetInt ("ScoreUser", ActualScore);

		//High Score of the player
		PlayerPrefs.SetInt ("HighScoreUser", HighScore);

		// Sound prefs of the player (On or off)
		PlayerPrefs.SetInt ("SoundOptionUser", SoundOption);

		// Has the player's second airplanes purchased?
		PlayerPrefs.SetInt ("SecondPurchaseDone", SecondPlanePurchased);

		// Has the player's third airplanes purchased?
		PlayerPrefs.SetInt ("ThirdPurchaseDone", ThirdPlanePurchased);

		// Has the player's forth airplanes purchased?
		PlayerPrefs.SetInt ("FourthPurchaseDone", FourthPlanePurchased);

		// Has the player's unlock all planes purchased?
		PlayerPrefs.SetInt ("UnlockAllPurchaseDone", UnlockAllPurchased);

		// // Has the player's no ads pack purchased?
		PlayerPrefs.SetInt ("NoAdsPurchaseDone", NoAdsPurchased);

		// Player's coin balance
		PlayerPrefs.SetInt ("Coins", Coins);

		// Player's first nitro level
		PlayerPrefs.SetInt ("1NL", firstNitroLevel);

		// Player's first magnet level
		PlayerPrefs.SetInt ("1ML", firstMagnetLevel);

		// Player's first score muliplier level
		PlayerPrefs.SetInt ("1SL", firstScoreLevel);

		// Player's second nitro level
		PlayerPrefs.SetInt ("2NL", secondNitroLevel);

		// Player's second magnet level
		PlayerPrefs.SetInt ("2ML", secondMagnetLevel);

		// Player's second score muliplier level
		PlayerPrefs.SetInt ("2SL", secondScoreLevel);

		// Player's third nitro level 
		PlayerPrefs.SetInt ("3NL", thirdNitroLevel);

		// Player's third magnet level 
		PlayerPrefs.SetInt ("3ML", thirdMagnetLevel);

		// Player's third score muliplier level 
		PlayerPrefs.SetInt ("3SL", thirdScoreLevel);

		// Player's forth nitro level 
		PlayerPrefs.SetInt ("4NL", forthNitroLevel);

		// Player's forth magnet level 
		PlayerPrefs.SetInt ("4ML", forthMagnetLevel);

		// Player's forth score muliplier level 
		PlayerPrefs.SetInt ("4SL", forthScoreLevel);

		// Player's google play connection
		PlayerPrefs.SetInt ("GooglePlayConnectedToService", PlayerConnected);

		// Player's unlocked achievements
		PlayerPrefs.SetInt ("Achievements", PlayerAchievements);

		// Player's google play attemps
		PlayerPrefs.SetInt ("PlayerConnectionAttemps", PlayerConnectionAttemps);

		PlayerPrefs.Save ();
	}




	// Prop to get(get)/set(set) Actual Score
	public int ActualScore {
		get {
			return ScoreUser;
		}
		set {
			ScoreUser = value;
		}
	}




	// Prop to get(get)/set(set) High Score
	public int HighScore {
		get {
			return HighScoreUser;
		}
		set {
			HighScoreUser = value;
		}
	}




	// Prop to get(get)/set(set) Sound Prefs (On or Off)
	public int SoundOption {
		get {
			return SoundOptionUser;
		}
		set {
			SoundOptionUser = value;
		}
	}




	// Prop to get(get)/set(set) If the player should be taken to the leaderboard
	public bool ShouldShowLeaderboard {
		get {
			return LoginFromLeaderboard;
		}
		set {
			LoginFromLeaderboard = value;
		}
	}




	// Prop to get(get)/set(set) If the player should see the tutorial
	public bool TutorialShowedToPlayer {
		get {
			return TutorialShowed;
		}
		set {
			TutorialShowed = value;
		}
	}




	// Prop to get(get)/set(set) if the player is buying something
	public bool PlayerBuying {
		get {
			return PlayerInBuyingProcess;
		}
		set {
			PlayerInBuyingProcess = value;
		}
	}




	// Prop to get(get)/set(set) if the player is on multiplayer mode
	public bool Multiplayer {
		get {
			return MultiplayerMode;
		}
		set {
			MultiplayerMode = value;
		}
	}




	// Prop to get(get)/set(set) if the game should show the level transition effect
	public bool ShouldFadeIn {
		get {
			return PerformFadeIn;
		}
		set {
			PerformFadeIn = value;
		}
	}




	// Prop to get(get)/set(set) if the game should show an Add
	public bool ShowAdRequested {
		get {
			return ShouldShowAndAd;
		}
		set {
			ShouldShowAndAd = value;
		}
	}




	// Prop to get(get)/set(set) if the game should Show a video to gain a reward
	public bool VideoRewardShown {
		get {
			return VideoShown;
		}
		set {
			VideoShown = value;
		}
	}




	// Prop to get(get)/set(set) Airplane selected in the menu
	public int PlayerAirplane {
		get {
			return AirplaneSelectedIndex;
		}
		set {
			AirplaneSelectedIndex = value;
		}
	}




	// Prop to get(get)/set(set) Badge count
	public int Badge {
		get {
			return BadgeCount;
		}
		set {
			BadgeCount = value;
		}
	}




	// Prop to get(get)/set(set) the amount of coins recolected
	public int CoinsRecolected {
		get {
			return coinsRecolected;
		}
		set {
			coinsRecolected = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) next scene to be loaded
	public string NextSceneToLoad {
		get {
			return NextScene;
		}
		set {
			NextScene = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) the last scene loaded
	public string LastSceneLoaded {
		get {
			return LastScene;
		}
		set {
			LastScene = value;
		}
	}




	// Prop to get(get)/set(set) if the player purchased the 2 character
	public int SecondPlanePurchased {
		get {
			return SecondPurchaseDone;
		}
		set {
			SecondPurchaseDone = value;
		}
	}




	// Prop to get(get)/set(set) if the player purchased the 3 character
	public int ThirdPlanePurchased {
		get {
			return ThirdPurchaseDone;
		}
		set {
			ThirdPurchaseDone = value;
		}
	}




	// Prop to get(get)/set(set) if the player purchased the 4 character
	public int FourthPlanePurchased {
		get {
			return FourthPurchaseDone;
		}
		set {
			FourthPurchaseDone = value;
		}
	}




	// Prop to get(get)/set(set) the actual package to buy
	public string PackageToBuy {
		get {
			return packageToBuy;
		}
		set {
			packageToBuy = value;
		}
	}




	// Prop to get(get)/set(set) if the player purchased the unlock all package
	public int UnlockAllPurchased {
		get {
			return UnlockAllPurchaseDone;
		}
		set {
			UnlockAllPurchaseDone = value;
		}
	}




	// Prop to get(get)/set(set) if the player purchased the no ads package
	public int NoAdsPurchased {
		get {
			return NoAdsPurchaseDone;
		}
		set {
			NoAdsPurchaseDone = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's Coins
	public int Coins {
		get {
			return coins;
		}
		set {
			coins = value;
		}
	}




	// Prop to get(get)/set(set) Player's first plane/character nitro level
	public int FirstNitroLevel {
		get {
			return firstNitroLevel;
		}
		set {
			firstNitroLevel = value;
		}
	}




	// Prop to get(get)/set(set) Player's first plane/character magnet level
	public int FirstMagnetLevel {
		get {
			return firstMagnetLevel;
		}
		set {
			firstMagnetLevel = value;
		}
	}




	// Prop to get(get)/set(set) Player's fisrt plane/character score level
	public int FirstScoreLevel {
		get {
			return firstScoreLevel;
		}
		set {
			firstScoreLevel = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's second plane/character nitro level
	public int SecondNitroLevel {
		get {
			return secondNitroLevel;
		}
		set {
			secondNitroLevel = value;
		}
	}




	// Prop to get(get)/set(set) Player's second plane/character magnet level
	public int SecondMagnetLevel {
		get {
			return secondMagnetLevel;
		}
		set {
			secondMagnetLevel = value;
		}
	}



	
	
	// Prop to get(get)/set(set) Player's second plane/character score level
	public int SecondScoreLevel {
		get {
			return secondScoreLevel;
		}
		set {
			secondScoreLevel = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's third plane/character nitro level
	public int ThirdNitroLevel {
		get {
			return thirdNitroLevel;
		}
		set {
			thirdNitroLevel = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's third plane/character magnet level
	public int ThirdMagnetLevel {
		get {
			return thirdMagnetLevel;
		}
		set {
			thirdMagnetLevel = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's third plane/character score level
	public int ThirdScoreLevel {
		get {
			return thirdScoreLevel;
		}
		set {
			thirdScoreLevel = value;
		}
	}



	// Prop to get(get)/set(set) Player's forth plane/character nitro level
	public int ForthNitroLevel {
		get {
			return forthNitroLevel;
		}
		set {
			forthNitroLevel = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's forth plane/character magnet level
	public int ForthMagnetLevel {
		get {
			return forthMagnetLevel;
		}
		set {
			forthMagnetLevel = value;
		}
	}
	
	
	
	
	
	// Prop to get(get)/set(set) Player's forth plane/character score level
	public int ForthScoreLevel {
		get {
			return forthScoreLevel;
		}
		set {
			forthScoreLevel = value;
		}
	}




	// Prop to get(get)/set(set) Player's try connecting to play
	public int PlayerConnectionAttemps {
		get {
			return connectionAttemps;
		}
		set {
			connectionAttemps = value;
		}
	}




	// Prop to get(get)/set(set) Player's connection to play
	public int PlayerConnected {
		get {
			return GooglePlayConnected;
		}
		set {
			GooglePlayConnected = value;
		}
	}




	// Prop to get(get)/set(set) Player's unlocked achievements
	public int PlayerAchievements {
		get {
			return AchievementsUnlocked;
		}
		set {
			AchievementsUnlocked = value;
		}
	}




	// Returns the nitro level based on the element
	public static int GetNitroLevelByElement ()
	{

		// Which element is the player using to show the right value?
		int PlayerNitroLevel = 0;

		SingletonPlayerPref instance = Instance;

		switch (Instance.PlayerAirplane) {
			
		case 0:
			PlayerNitroLevel = instance.FirstNitroLevel;
			break;
			
		case 1:
			PlayerNitroLevel = instance.SecondNitroLevel;
			break;
			
		case 2:
			PlayerNitroLevel = instance.ThirdNitroLevel;
			break;

		case 3:
			PlayerNitroLevel = instance.ForthNitroLevel;
			break;
			
		}

		return PlayerNitroLevel;

	}




	// Returns the magnet level based on the element
	public static int GetMagnetLevelByElement ()
	{
		
		// Which element is the player using to show the right value?
		int PlayerMagnetLevel = 0;

		SingletonPlayerPref instance = Instance;
		
		switch (Instance.PlayerAirplane) {
			
		case 0:
			PlayerMagnetLevel = instance.FirstMagnetLevel;
			break;
			
		case 1:
			PlayerMagnetLevel = instance.SecondMagnetLevel;
			break;
			
		case 2:
			PlayerMagnetLevel = instance.ThirdMagnetLevel;
			break;
			
		case 3:
			PlayerMagnetLevel = instance.ForthMagnetLevel;
			break;

		}
		
		return PlayerMagnetLevel;
		
	}




	// Returns the score level based on the element
	public static int GetScoreLevelByElement ()
	{
		
		// Which element is the player using to show the right value?
		int PlayerScoreLevel = 0;

		SingletonPlayerPref instance = Instance;
		
		switch (Instance.PlayerAirplane) {
			
		case 0:
			PlayerScoreLevel = instance.FirstScoreLevel;
			break;
			
		case 1:
			PlayerScoreLevel = instance.SecondScoreLevel;
			break;
			
		case 2:
			PlayerScoreLevel = instance.ThirdScoreLevel;
			break;
			
		case 3:
			PlayerScoreLevel = instance.ForthScoreLevel;
			break;

		}
		
		return PlayerScoreLevel;
		
	}

	// Sets the nitro level of the selected element
	public static void SetNitroLevelByElement (int level)
	{
		
		SingletonPlayerPref instance = Instance;

		switch (Instance.PlayerAirplane) {
			
		case 0:
			instance.FirstNitroLevel = level;
			break;
			
		case 1:
			instance.SecondNitroLevel = level;
			break;
			
		case 2:
			instance.ThirdNitroLevel = level;
			break;

		case 3:
			instance.ForthNitroLevel = level;
			break;
			
		}



		instance.Save ();
		
	}

	// Sets the magnet level of the selected element
	public static void SetMagnetLevelByElement (int level)
	{
		
		level = Mathf.Clamp (level, 0, 8);

		SingletonPlayerPref instance = Instance;
		
		switch (Instance.PlayerAirplane) {
			
		case 0:
			instance.FirstMagnetLevel = level;
			break;
			
		case 1:
			instance.SecondMagnetLevel = level;
			break;
			
		case 2:
			instance.ThirdMagnetLevel = level;
			break;
			
		case 3:
			instance.ForthMagnetLevel = level;
			break;

		}

		instance.Save ();
		
	}

	// Sets the score level of the selected element
	public static void SetScoreLevelByElement (int level)
	{

		level = Mathf.Clamp (level, 0, 8);
		
		SingletonPlayerPref instance = Instance;
		
		switch (Instance.PlayerAirplane) {
			
		case 0:
			instance.FirstScoreLevel = level;
			break;
			
		case 1:
			instance.SecondScoreLevel = level;
			break;
			
		case 2:
			instance.ThirdScoreLevel = level;
			break;
			
		case 3:
			instance.ForthScoreLevel = level;
			break;

		}

		instance.Save ();
		
	}

}
