/*
 * Runs a car-selection screen with Unity's immediate-mode GUI. Only one car object is active at a
 * time, and the next and previous buttons step through them. The steering and engine bars animate
 * from the last car's lengths to the new car's lengths, driven by the elapsed seconds of a shared
 * Timer. Lock state is read from PlayerPrefs "car"+number keys, and pressing play on a locked car
 * opens an unlock dialog that spends stored "rupees". The static per-car arrays are created in
 * Start, so OnGUI and checkCarUnlock depend on Start having run first.
 */
using UnityEngine;

public class CarSelectionSceneScript : MonoBehaviour
{
	public GUISkin skin_button_buycash, skin_button_buycoins,skin_button_next,skin_button_prev,skin_button_back,skin_button_play,skin_tapToUnlock;
	public Texture2D box_coins, box_cash, box_specs,bar_steering,bar_engine,bar_steering_back,bar_engine_back, texture_lockedStrip, texture_lock;
	public Texture2D texture_carselect, texture_background;
	public GameObject[] cars;
	public static int[] cashValues,coinValues,carScoreValues, carSteerValues, carEngineValues, steerValues, engineValues, isFourWheelDrive;
	int currentIndex, previousIndex;
	/// <summary>
	/// Bar widths in pixels of the car shown before the last switch. They are the start points of
	/// the Lerp in OnGUI.
	/// </summary>
	private float oldSteerValue,oldEngineValue;
	int totalCoins, totalCash;
	int dialogIndex;
	bool isCurrentCarLocked;
	bool enableGUI;
	NoCoinsDialog noCoinsDialog;
	NotEnoughCashDialog notEnoughCashDialog;
	NotEnoughCoinsDialog notEnoughCoinsDialog;
	UnlockCarDialog unlockCarDialog;
	Timer time;
	public GameObject texture_loading;
	public GameObject texture_loading2;
	public AudioClip sound_touch;
	public AudioClip sound_carselect;
	bool hasNewLevelLoaded;
	void Awake()
	{
      
        AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
 
	
	/// <summary>
	/// Scans from the last index down to 1; index 0 is skipped because the loop stops at i&gt;0. It
	/// returns the first car that the given cash and coins both cover and whose "car"+number pref
	/// is below 1, recording that car's data under checkCarUnlock_ keys. For example, with
	/// cashValues {0,150}, cash 200 and "car2" at 0, it returns "taxi2". If nothing matches it
	/// returns an empty string, and the name and cash keys stay cleared.
	/// </summary>
	public static string checkCarUnlock(int cash,int coins)
	{
		string selectedCarName=string.Empty;
		PlayerPrefs.SetString("checkCarUnlock_Name",string.Empty);
		PlayerPrefs.SetInt("checkCarUnlock_Cash",0);
		PlayerPrefs.SetString("checkCarUnlock_Coins",string.Empty);
		for(int i=cashValues.Length-1;i>0;i--)
		{
			// Needs Start to have filled cashValues and the other arrays, because they are static
			// and only allocated there.
			if(cash>=cashValues[i]&&coins>=coinValues[i]&&PlayerPrefs.GetInt("car"+(i+1))<1)
			{
				selectedCarName="taxi"+(i+1);
				PlayerPrefs.SetString("checkCarUnlock_Name",selectedCarName);
				PlayerPrefs.SetInt("checkCarUnlock_Cash",cashValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_Coins",coinValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_car",i+1);
				PlayerPrefs.SetString("checkCarUnlock_selected_car",selectedCarName);
				PlayerPrefs.SetInt("checkCarUnlock_steer",steerValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_engine",engineValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_carscore",carScoreValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_fourwheeldrive",isFourWheelDrive[i]);

				PlayerPrefs.Save();
				break;
			}
		}
		PlayerPrefs.Save();
		return selectedCarName;
	}
	
	void Start()
	{
		GoogleAnalytics.instance.LogScreen ("Car Selection");
		InitializeDialogs();
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		oldSteerValue=oldEngineValue=0;
		// Car 1 is marked unlocked on every visit, so the first car can always be played.
		PlayerPrefs.SetInt("car1",1);
		PlayerPrefs.Save();
		isCurrentCarLocked=false;
		// The Timer is found by object name, and OnGUI feeds its elapsed seconds to Mathf.Lerp.
		// Lerp clamps at 1, so the bars reach full length one second after the timer is reset.
		time = GameObject.Find("Timer").GetComponent("Timer") as Timer;
		time.Start();	for(int i=0;i<cars.Length;i++)
			cars[i].SetActive(false);
		cars[0].SetActive(true);
		currentIndex=previousIndex=0;
		// The arrays are indexed by currentIndex, which ranges over cars, so this count has to
		// cover cars.Length.
		int carsCount=2;
		cashValues=new int[carsCount];
		coinValues=new int[carsCount];
		carScoreValues=new int[carsCount];
		steerValues=new int[carsCount];
		engineValues=new int[carsCount];
		carSteerValues=new int[carsCount];
		carEngineValues=new int[carsCount];

		totalCash=PlayerPrefs.GetInt("rupees");
		cashValues[0]=0;
		cashValues[1]=150;
		
		steerValues[0]=20;
		steerValues[1]=20;
	       
		engineValues[0]=45;
		engineValues[1]=65;
		
		carSteerValues[0]=20;
		carSteerValues[1]=75;
	    
		
		carEngineValues[0]=20;
		carEngineValues[1]=60;
		
		isFourWheelDrive=new int[carsCount];
		
		
		
		skin_button_play.label.fontSize=(int)Utils.getY(22);
		skin_button_play.label.fontStyle=FontStyle.Normal;
		enableGUI=true;
	}
	
	/// <summary>
	/// The dialogs are plain objects whose buttons call back into this script. The not-enough-cash
	/// OK button reuses the Later handler, which hides both cash and coin dialogs and turns the GUI
	/// back on.
	/// </summary>
	void InitializeDialogs()
	{
		noCoinsDialog=new NoCoinsDialog();
		noCoinsDialog.NoCoins_Button_Later_OnClick+=NoCoins_Button_Later_OnClick;
		noCoinsDialog.NoCoins_Button_Morecoins_OnClick+=NoCoins_Button_Morecoins_OnClick;
		
		notEnoughCashDialog=new NotEnoughCashDialog();
		notEnoughCashDialog.NoCash_Button_Ok_OnClick+=NoCoins_Button_Later_OnClick;
		
		notEnoughCoinsDialog=new NotEnoughCoinsDialog();
		
		unlockCarDialog=new UnlockCarDialog();
		unlockCarDialog.UnlockCar_Yes_OnClick+=UnlockCar_Yes_OnClick;
		unlockCarDialog.UnlockCar_No_OnClick+=UnlockCar_No_OnClick;
	}
	
	void finish()
	{
		Application.LoadLevel(1);
	}
	
	void NoCoins_Button_Morecoins_OnClick ()
	{
		Play_ButtonClickSound();
		enableGUI=true;
		Application.LoadLevel(3);
	}

	
	void NoCoins_Button_Later_OnClick ()
	{
		Play_ButtonClickSound();
		noCoinsDialog.Hide();
		notEnoughCashDialog.Hide();
		enableGUI=true;
	}
	

	/// <summary>
	/// Checks the price against the cash held, marks the car unlocked, deducts the price and stores
	/// the balance clamped at 0. For example, 200 cash and a car costing 150 leaves 50 stored and
	/// sets the "car2" key to 1. If the cash is short, the not-enough-cash dialog is shown and
	/// enableGUI stays false until its OK is pressed.
	/// </summary>
	void UnlockCar_Yes_OnClick()
	{
		Play_ButtonClickSound();
		if(totalCash>=cashValues[currentIndex])
		{
			PlayerPrefs.SetInt("UnlockedCars",1);
			PlayerPrefs.SetInt("car"+(currentIndex+1),1);
			isCurrentCarLocked=false;
			unlockCarDialog.Hide();
			enableGUI=true;
			
			totalCash-=cashValues[currentIndex];
			PlayerPrefs.SetInt("rupees",(totalCash<0)?0:totalCash);
			PlayerPrefs.Save();
		}
		else
		{
			unlockCarDialog.Hide();
			if(totalCash<cashValues[currentIndex])
			{
				notEnoughCashDialog.Show();
			}
		}
	}
	
	
	void UnlockCar_No_OnClick()
	{
		Play_ButtonClickSound();
		unlockCarDialog.Hide();
		enableGUI=true;
	}
	
	void Update()
	{
		// Reads the balance again every frame, so the cash label follows changes saved elsewhere.
		totalCash=PlayerPrefs.GetInt("rupees");
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}
	

	void OnGUI()
	{
		// enableGUI is false while a dialog is open, which makes the main buttons inert. The
		// dialog branches below set GUI.enabled back to true so the dialog itself stays clickable.
		GUI.enabled=enableGUI;
		

		// The bar width is the car's percentage of the scaled texture width. For example, a steer
		// value of 75 on a 200-pixel scaled bar gives 150, reached by Lerp from oldSteerValue.
		GUI.DrawTexture(new Rect(Utils.getX(30), Utils.getY(190), Mathf.Lerp(oldSteerValue, carSteerValues[currentIndex]*Utils.getX(bar_steering.width)/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_steering.height)), bar_steering);
		GUI.DrawTexture(new Rect(Utils.getX(30), Utils.getY(250), Mathf.Lerp(oldEngineValue,carEngineValues[currentIndex]*Utils.getX(bar_engine.width)/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_engine.height)), bar_engine);
	
		if(isCurrentCarLocked)
		{
			GUI.DrawTexture(new Rect(Utils.getX(470),Utils.getY(270),Utils.getX(texture_lock.width),Utils.getY(texture_lock.height)),texture_lock);
		}
		// The next button is hidden on the last car, which keeps currentIndex within cars.
		if(currentIndex!=cars.Length-1)
		{
			GUI.skin=skin_button_next;
			if(GUI.Button(new Rect(Utils.getX(710),Utils.getY(280),Utils.getX(skin_button_next.button.normal.background.width),Utils.getY(skin_button_next.button.normal.background.height)),string.Empty))
			{
				Play_ButtonClickSound();
				time.reset();
				// Saves the current widths as the new animation start before currentIndex changes.
				oldSteerValue=carSteerValues[currentIndex]*Utils.getX(bar_steering.width)/100.0f;
				oldEngineValue=carEngineValues[currentIndex]*Utils.getX(bar_engine.width)/100.0f;
				previousIndex=currentIndex;
				currentIndex++;cars[currentIndex].SetActive(true);cars[previousIndex].SetActive(false);
				
				isCurrentCarLocked=false;
				
				// A missing key defaults to 0, so any car never bought shows as locked.
				if(PlayerPrefs.GetInt("car"+(currentIndex+1),0)==0)
				{
					isCurrentCarLocked=true;
				}
			}
		}
		
		if(currentIndex!=0)
		{
			GUI.skin=skin_button_prev;
			if(GUI.Button(new Rect(Utils.getX(260),Utils.getY(280),Utils.getX(skin_button_prev.button.normal.background.width),Utils.getY(skin_button_prev.button.normal.background.height)),string.Empty))
			{
				Play_ButtonClickSound();
				time.reset();
				oldSteerValue=carSteerValues[currentIndex]*Utils.getX(bar_steering.width)/100.0f;
				oldEngineValue=carEngineValues[currentIndex]*Utils.getX(bar_engine.width)/100.0f;
				previousIndex=currentIndex;
				currentIndex--;
				cars[currentIndex].SetActive(true);
				cars[previousIndex].SetActive(false);
				
				isCurrentCarLocked=false;
				
				if(PlayerPrefs.GetInt("car"+(currentIndex+1),0)==0)
				{
					isCurrentCarLocked=true;
				}
			}
		}

	
		GUI.skin=skin_button_back;
		if(GUI.Button(new Rect(Utils.getX(50f), Screen.height-Utils.getY(50),Utils.getX(skin_button_back.button.normal.background.width),Utils.getY(skin_button_back.button.normal.background.height)),string.Empty))
		{
			Play_ButtonClickSound();
			
			Application.LoadLevel(0);
		}
		
		GUI.skin=skin_button_play;
		if(GUI.Button(new Rect(Screen.width-Utils.getX(160), Screen.height-Utils.getY(50),Utils.getX(skin_button_play.button.normal.background.width),Utils.getY(skin_button_play.button.normal.background.height)),string.Empty))
		{
			Play_ButtonClickSound();
			// A locked car disables the main GUI and asks for the unlock, instead of starting the
			// game.
			if(isCurrentCarLocked)
			{
				enableGUI=false;
				unlockCarDialog.Show();
			}
			else
			{
				// Passes the chosen car's settings through PlayerPrefs to scene 3.
				PlayerPrefs.SetInt("currentcar",currentIndex);
				PlayerPrefs.SetString("selected_car",cars[currentIndex].name);
				PlayerPrefs.SetInt("steer",steerValues[currentIndex]);
				PlayerPrefs.SetInt("engine",engineValues[currentIndex]);
				PlayerPrefs.SetInt("fourwheeldrive",isFourWheelDrive[currentIndex]);
				PlayerPrefs.Save();
				Application.LoadLevel(3);	
			}			
		}

		GUI.skin=skin_button_play;
		GUI.Label(new Rect(Screen.width-Utils.getX(120),Utils.getY(95),Utils.getX(200),Utils.getY(150)),totalCash+string.Empty);
		GUI.Label(new Rect(Utils.getX(150),Utils.getY(294),Utils.getX(200),Utils.getY(150)), " "+cashValues[currentIndex]);
		// The font size is set after this frame's labels are drawn, so it affects the labels from
		// the next frame on.
		skin_button_play.label.fontSize=(int)Utils.getX(17);
		
		// Only one dialog is drawn per frame, checked in this order.
		if(noCoinsDialog.isShown)
		{
			noCoinsDialog.OnGUI();
		}
	
		else if(notEnoughCashDialog.isShown)
		{
			GUI.enabled=true;
			notEnoughCashDialog.OnGUI();
		}

		else if(notEnoughCoinsDialog.isShown)
		{
			GUI.enabled=true;
			notEnoughCoinsDialog.OnGUI();
		}
		else if(unlockCarDialog.isShown)
		{
			GUI.enabled=true;
			unlockCarDialog.OnGUI();
		}
	}
	
	void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
