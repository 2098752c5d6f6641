/*
 * Runs the whole dress-up game from one component: the menus, a timed styling round against a
 * randomly dressed customer, scoring, coin rewards, a rate prompt, and interstitial and banner
 * ads. Start sets which screens are showing, picks the current model from unlock flags in
 * PlayerPrefs and sets up the ad client. Buttons then move the player from the main menu through a
 * loading wait to girl selection and, after a random delay, into the round. GamePlayScene builds
 * the player's model and the customer's target outfit, and the Select methods change the player's
 * parts while mirroring them onto the compare view. A round ends on timeout or through the done
 * button in PopupWhenGameover, which scores sprite-name matches, banks coins and starts the
 * counting coroutines whose end FixedUpdate watches to schedule an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

//Need setup admob plugin
public class DressupController : MonoBehaviour {

    //Admob Code 
    const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    /// <summary>
    /// Unit IDs for the ad client. The banner ID above is passed to Init in Start, and this
    /// interstitial ID is set in ManageFullAdsShow when full ads are enabled.
    /// </summary>
    const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    /// <summary>
    /// Static handle to the running controller. Start assigns it first, before CheckCurrentLevel
    /// calls through it, and each scene reload's Start replaces it with the new instance.
    /// </summary>
    public static DressupController instance;

    //Level Management
    [Header("Level Management")]
    public int currentLevel = 1;

    //Dialog Configuration
    [Header("Dialog Configuration")]
    public string dialogModelNo;
    /// <summary>
    /// UnlockModel writes only the name and price among these dialog fields.
    /// </summary>
    public string dialogModelName;
    public string dialogHeaderText;
    public string dialogDetailText;
    public int dialogModelPrice;
    public int dialogModelHeart;

    //Scene Selection 1
    [Header("Model Selection 1")]
    public GameObject playNow_Model1;

    //Scene Selection 2
    [Header("Model Selection 2")]
    public GameObject playNow_Model2;
    /// <summary>
    /// For models 2 to 4, the unlock panel and its icon show while that model's unlock flag in
    /// PlayerPrefs is not 1; SetCurrentModelActive switches them.
    /// </summary>
    public GameObject unlock_Model2;
    public GameObject iconUnlock_Model2;

    //Scene Selection 3
    [Header("Model Selection 3")]
    public GameObject playNow_Model3;
    public GameObject unlock_Model3;
    public GameObject iconUnlock_Model3;


    //Scene Selection 4
    [Header("Model Selection 4")]
    public GameObject playNow_Model4;
    public GameObject unlock_Model4;
    public GameObject iconUnlock_Model4;

    //Background
    [Header("Background")]
    public GameObject receptionBG;

    //Seen
    [Header("All Scene")]
    public GameObject mainMenuScene;
    /// <summary>
    /// Screens and popups are switched with SetActive rather than by loading scenes. Start shows
    /// only the main menu, and each navigation method turns one group on and the rest off. The
    /// loading screen covers the wait for an interstitial between the main menu and girl selection.
    /// </summary>
    public GameObject loadingScene;
    public GameObject girlSelectionScene;
    public GameObject gamePlayScene;
    public GameObject comparePopup;
    public GameObject levelCompletePopup;
    public GameObject finalScenePopup;
    public GameObject rateScenePopup;

    //Costome Scroll Bar
    public Scrollbar itemsScrollBar;

    //Customer Frame
    [Header("Customer Frame")]
    public RectTransform bigCustomerFrame;
    /// <summary>
    /// Taken from bigCustomerFrame in Start. Its isRotateToSmall and isRotateToBig triggers shrink
    /// and enlarge the customer frame.
    /// </summary>
    private Animator bigCustomerFrameAnimator;
    /// <summary>
    /// True while the customer frame is big. MinimizeFrame and clickCustomerFrame flip it with each
    /// trigger, so the animator only gets a trigger that fits the frame's current state.
    /// </summary>
    private bool bigCustomerFrameState = true;
    public GameObject customerMissionFrame;

    //Clock Count Down
    [Header("Clock Count Down")]
    public GameObject clockObj;
    public Text clockText;
    /// <summary>
    /// CountDown disables this animator when the clock reaches zero, which stops the clock's
    /// animation.
    /// </summary>
    public Animator clockAnimator;

    /// <summary>
    /// When true, rounds below level 4 show the clock and run CountDown once per second. When
    /// false, the clock is hidden and no timer ends the round.
    /// </summary>
    private bool isTimeOut = true;
    /// <summary>
    /// Seconds left in the round, counted down by CountDown from 120, which is shown as 02:00.
    /// BackToScene puts it back to 120 when the player leaves a round.
    /// </summary>
    private int timeOut = 120;

    /// <summary>
    /// Set by CountDown on timeout and by PopupWhenGameover. Update handles it once, stopping the
    /// countdown and showing the level's popup, then clears it.
    /// </summary>
    private bool gameOver = false;

    //Display Text
    [Header("Text")]
    public Text currentCoinText;
    public Text coinsText;
    public Text percentText;
    public Text yourTargetText;
    public Text yourScoreText;


    //Compare Scene
    [Header("Compare Scene")]
    public Image percentageImage;
    /// <summary>
    /// ShowPercent hides percentageImage and percentageGrayImage only when the score is 0.
    /// </summary>
    public Image percentageGrayImage;
    public Animator percentAnimator;
    public Animator lightAnimator;
    /// <summary>
    /// ShowCoins shows this 0.1 s after the coin count finishes.
    /// </summary>
    public GameObject doneButton;

    //Gold Coin
    private int goldCoins = 0;
    /// <summary>
    /// The goldCoins field above holds the reward of the last scored round, one of the bands set in
    /// SummayScore. That reward is both added to the saved coins and counted up on screen by
    /// ShowCoins.
    /// </summary>
    private int currentGoldCoins = 0;
    /// <summary>
    /// The round's score, written by SummayScore from the match points. It chooses the compare
    /// animation, the percent count-up and the coin band.
    /// </summary>
    private int percentSimilar = 0;

    //AudioSource
    [Header("Audio Source")]
    public AudioClip audioCountScore;

    //Scene Character
    [Header("Model Body & Eyes")]
    public int modelNo = 0;
    /// <summary>
    /// bodyImage through extrasImage are the player's model layers. SetUpModel decides which start
    /// visible. Clothes, shoes, bag and necklace score in SummayScore only while their image is
    /// enabled.
    /// </summary>
    public Image bodyImage;
    public Image eyeImage;
    /// <summary>
    /// Cursor for SelectEyes. SetUpModel sets it to eyesOpen.Length, one past the last index, so
    /// the first tap shows the last eye; with 4 eyes the taps give 3, 2, 1, 0, 3.
    /// </summary>
    private int eyeNo;
    /// <summary>
    /// Records which kind of outfit the player picked last: 1 after a dress, 2 after a shirt or
    /// pants.
    /// </summary>
    private int playerSelectDressOrSingle = 2;

    //Scene Dress Sense
    public Image shirtImage;
    public Image pantsImage;
    public Image dressImage;
    public Image hairImage;
    public Image bagsImage;
    public Image shoesImage;
    public Image necklaceImage;
    public Image extrasImage;

    /// <summary>
    /// Per-part cursors for the Select methods. They start at 0 and are shared by all four levels,
    /// so the first tap on a part wraps to the last sprite of the current level's array.
    /// </summary>
    private int dressNo;
    private int shirtNo;
    private int pantsNo;
    private int shoesNo;
    private int hairNo;
    private int bagNo;
    private int necklaceNo;
    /// <summary>
    /// currentEye is the eye index the player's model shows. EyeWinking and Lv4FinalDressing read
    /// it, and SummayScore compares its open sprite with the customer's. The other current fields
    /// copy the part cursors after each selection.
    /// </summary>
    private int currentEye;
    private int currentDressNo;
    private int currentShirtNo;
    private int currentPantsNo;
    private int currentShoesNo;
    private int currentHairNo;
    private int currentBagNo;
    private int currentNecklaceNo;

    //Custumer Dress Set
    [System.Serializable]
    public class DressUpSetClass
    {
        /// <summary>
        /// DressSets targets a one-piece dress; SingleSets targets a shirt and pants. The Level
        /// methods turn this into randomDressOrSingle 1 or 2, which decides which parts SummayScore
        /// checks.
        /// </summary>
        public enum DressType { DressSets, SingleSets};
        public DressType myDressType;

        /// <summary>
        /// A mission supplies its own dress, shirt and pants sprites and two hair styles, one of
        /// which is picked at random. Scoring compares sprite names, so these names must equal the
        /// names in the level arrays the player picks from.
        /// </summary>
        public Sprite dressesLevel;
        public Sprite shirtsLevel;
        public Sprite pantsLevel;
        public Sprite shoesLevel;
        public Sprite hairStyle1;
        public Sprite hairStyle2;
    }

    /// <summary>
    /// One array of missions per level. The Level methods pick an entry at random from the whole
    /// array, so each array needs at least one element.
    /// </summary>
    [Header("Mission Level 1")]
    public DressUpSetClass[] missionLevel1;
    public DressUpSetClass[] missionLevel2;
    public DressUpSetClass[] missionLevel3;
    public DressUpSetClass[] missionLevel4;

    //Scene Accessories Level 1
    [Header("Level 1")]
    public Sprite[] dressesLevel1;
    /// <summary>
    /// Per-level part lists. The player cycles through them with the Select methods, and the Level
    /// methods draw the customer's bag, shoes and necklace from the same arrays, so those parts can
    /// match by name.
    /// </summary>
    public Sprite[] shirtsLevel1;
    public Sprite[] pantsLevel1;
    public Sprite[] shoesLevel1;
    public Sprite[] hairLevel1;
    public Sprite[] bagsLevel1;
    public Sprite[] necklaceLevel1;

    //Scene Accessories Level 2
    [Header("Level 2")]
    public Sprite[] dressesLevel2;
    public Sprite[] shirtsLevel2;
    public Sprite[] pantsLevel2;
    public Sprite[] shoesLevel2;
    public Sprite[] hairLevel2;
    public Sprite[] bagsLevel2;
    public Sprite[] necklaceLevel2;


    //Scene Accessories Level 3
    [Header("Level 3")]
    public Sprite[] dressesLevel3;
    public Sprite[] shirtsLevel3;
    public Sprite[] pantsLevel3;
    public Sprite[] shoesLevel3;
    public Sprite[] hairLevel3;
    public Sprite[] bagsLevel3;
    public Sprite[] necklaceLevel3;

    //Scene Accessories Level 4 (Final Scene)
    [Header("Level 4")]
    public Sprite[] dressesLevel4;
    public Sprite[] shirtsLevel4;
    public Sprite[] pantsLevel4;
    public Sprite[] shoesLevel4;
    public Sprite[] hairLevel4;
    public Sprite[] bagsLevel4;
    public Sprite[] necklaceLevel4;

    //All Dress Up Sets
    [Header("All Dress Up Sets")]
    public Sprite[] girls;
    /// <summary>
    /// eyesOpen and eyeClose are indexed with the same eye number to blink, so eyeClose needs an
    /// entry for every index used in eyesOpen. The customer's eye is drawn from 0 to 3, so both
    /// arrays need at least four entries. girls[0] is the body for every model.
    /// </summary>
    public Sprite[] eyesOpen;
    public Sprite[] eyeClose;
    public Sprite[] dresses;
    public Sprite[] shirts;
    public Sprite[] pants;
    public Sprite[] shoes;
    public Sprite[] hair;
    public Sprite[] bags;
    public Sprite[] necklace;
    public Sprite[] extras;

    //Customer Model
    [Header("Customer Model")]
    public int randomDressOrSingle;
    /// <summary>
    /// The customer's model in the mission frame, set by the Level methods. The randomDressOrSingle
    /// field above is 1 for a dress target and 2 for a shirt and pants target.
    /// </summary>
    public Image _CustomerBodyImage;
    public Image _CustomerEyeImage;
    public Image _CustomerShirtImage;
    public Image _CustomerPantsImage;
    public Image _CustomerDressImage;
    public Image _CustomerHairImage;
    public Image _CustomerBagsImage;
    public Image _CustomerShoesImage;
    public Image _CustomerNecklaceImage;

    /// <summary>
    /// The customer's chosen indexes. _CustomerEyeNo is read by CustomerEyeWinking and by
    /// SummayScore.
    /// </summary>
    private int _CustomerEyeNo;
    private int _CustomerDressNo;
    private int _CustomerShirtNo;
    private int _CustomerPantsNo;
    private int _CustomerShoesNo;
    private int _CustomerHairNo;
    private int _CustomerBagNo;
    private int _CustomerNecklaceNo;

    //Compare Current Model
    [Header("Compare Current Model")]
    public Image _CompareCurrentBodyImage;
    /// <summary>
    /// The player's side of the compare popup, updated by each Select method as parts change.
    /// </summary>
    public Image _CompareCurrentEyeImage;
    public Image _CompareCurrentShirtImage;
    public Image _CompareCurrentPantsImage;
    public Image _CompareCurrentDressImage;
    public Image _CompareCurrentHairImage;
    public Image _CompareCurrentBagsImage;
    public Image _CompareCurrentShoesImage;
    public Image _CompareCurrentNecklaceImage;

    //Compare Target Model
    [Header("Compare Target Model")]
    public Image _CompareTargetBodyImage;
    /// <summary>
    /// The customer's side of the compare popup, copied from the customer images at the end of each
    /// Level method.
    /// </summary>
    public Image _CompareTargetEyeImage;
    public Image _CompareTargetShirtImage;
    public Image _CompareTargetPantsImage;
    public Image _CompareTargetDressImage;
    public Image _CompareTargetHairImage;
    public Image _CompareTargetBagsImage;
    public Image _CompareTargetShoesImage;
    public Image _CompareTargetNecklaceImage;

    //Final Model
    [Header("LV4 Model")]
    public Image _finalBodyImage;
    /// <summary>
    /// The model for the level 4 final show, filled from the player's model by Lv4FinalDressing.
    /// </summary>
    public Image _finalEyeImage;
    public Image _finalShirtImage;
    public Image _finalPantsImage;
    public Image _finalDressImage;
    public Image _finalHairImage;
    public Image _finalBagsImage;
    public Image _finalShoesImage;
    public Image _finalNecklaceImage;


#region Admob_Manage
    //_____________________________________________________________________________________________________________
    private GoogleMobileAdBanner banner1;

    /// <summary>
    /// Set by OnInterstisialsLoaded and cleared by OnInterstisialsOpen. FixedUpdate stops waiting
    /// on the loading screen as soon as it is true.
    /// </summary>
    private bool IsInterstisialsAdReady = false;

    //Manage Full Ads Show
    private bool IsShowFullAds = false;

    //Next To Ads
    private bool IsClickNext = false;
    /// <summary>
    /// IsClickNext blocks repeated taps on the play button. IsShowGamePlay marks a pending opening
    /// of the game scene, which CheckGameStillContinue carries out once.
    /// </summary>
    private bool IsShowGamePlay = false;

    //Check Click Next
    private bool isClickGirlsSelection = false;
    /// <summary>
    /// girlsSelectionMenu sets the flag. While it is set, FixedUpdate adds frame time to the wait
    /// counter until girl selection opens.
    /// </summary>
    private float girlsSelectionWaitTime = 0;

    //--------------------------------------------------------------------------------------

    //Create Banner Bottom Right
    void CreateBannerBottomRightV1()
    {
        // Creates the banner anchored at the lower center of the screen and hides it at once, so
        // it appears only after AdmobBannerShow.
        banner1 = AndroidAdMob.Client.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
        banner1.Hide();
    }

    //Create Banner Bottom Right
    void CreateBannerBottomRightV2()
    {
        // Same as the V1 method, but the banner is created through AndroidAdMobController.instance
        // instead of the client.
        banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
        banner1.Hide();
    }

    //Hide Banner Ads
    void AdmobBannerHide()
    {
        // Hide, Show and Refresh need a banner created first by one of the Create methods; they do
        // not check for null.
        banner1.Hide();
    }

    //Show Banner Ads
    void AdmobBannerShow()
    {
        banner1.Show();
    }

    //Refresh Banner Ads
    void AdmobBannerRefresh()
    {
        banner1.Refresh();
    }

    //Destroy Banner Ads
    void AdmobBannerDestroy()
    {
        // Destroys the banner by its id when one exists, then clears the reference, so a second
        // call only sets null again.
        if (banner1 != null)
        {
            AndroidAdMob.Client.DestroyBanner(banner1.id);
        }
        banner1 = null;
    }

    //----------------------------------------------------------------------------------------

    //Interstisial Ads
    void OnInterstisialsLoaded()
    {
        // Handler for the ad client's loaded event, subscribed in ManageFullAdsShow.
        IsInterstisialsAdReady = true;
    }

    //Onpen Interstisials Ads
    void OnInterstisialsOpen()
    {
        // Runs when an interstitial opens, so the next readiness check waits for a new load.
        IsInterstisialsAdReady = false;
    }

    /// <summary>
    /// The Start, Load and Show wrappers do nothing unless ManageFullAdsShow has set IsShowFullAds,
    /// which is why Start calls it before them.
    /// </summary>
    void StartInterstitialAd()
    {
        if (IsShowFullAds)
        {
            AndroidAdMob.Client.StartInterstitialAd();
        }
    }

    void LoadInterstitialAd()
    {
        if (IsShowFullAds)
        {
            AndroidAdMob.Client.LoadInterstitialAd();
        }
    }

    void ShowInterstitialAd()
    {
        if (IsShowFullAds)
        {
            AndroidAdMob.Client.ShowInterstitialAd();
        }
    }

    //--------------------------------------------------------------------------------------------

    void FixedUpdate()
    {
        //Check Click Girl Selection
        if (isClickGirlsSelection)
        {
            // The girl selection screen stays behind the loading screen until an interstitial has
            // reported loaded, or for 5 s at most, as when none loads offline. Then the menu is
            // shown, and it in turn tries to show the ad.
            girlsSelectionWaitTime += Time.deltaTime;
            if (IsInterstisialsAdReady || girlsSelectionWaitTime >= 5f)
            {
                isClickGirlsSelection = false;
                ActiveGirlSelectionMenu();
            }
        }

        //Check Game For Show Ads
        if (currentLevel != 4)
        {
            // Once ShowCoins has counted up to the round's coins, an ad is scheduled one time: the
            // flag is cleared and ShowFullAdsNow runs after 1.2 to 2 s. auxCoins starts at -1,
            // below the initial 0 of goldCoins, so nothing fires before a round is scored. The
            // check is skipped while the level is 4.
            if (auxCoins >= goldCoins && readyToShowFullAds)
            {
                readyToShowFullAds = false;
                float times = Random.Range(1.2f, 2f);
                Debug.Log("Admob Show");
                StartCoroutine(ShowFullAdsNow(times));
            }
        }
    }

    
    /// <summary>
    /// Opens the round once CheckGameStillContinue calls it. It switches screens, builds both
    /// models through SetupGameLevel, then sets up the frame and the clock. Level 4 has no customer
    /// frame and no timer, so both are hidden. Other levels shrink the customer frame after 1.5 s
    /// and, when isTimeOut is set, run CountDown every second starting 1 s in.
    /// </summary>
    void GamePlayScene()
    {
        girlSelectionScene.SetActive(false);
        gamePlayScene.SetActive(true);
        SetupGameLevel();

        if (currentLevel == 4)
        {
            customerMissionFrame.SetActive(false);
            clockText.text = "99:99";
            clockObj.SetActive(false);
        }
        else
        {
            customerMissionFrame.SetActive(true);
            Invoke("MinimizeFrame", 1.5f);
            if (isTimeOut)
            {
                clockObj.SetActive(true);
                InvokeRepeating("CountDown", 1, 1);
            }
            else
            {
                clockObj.SetActive(false);
            }
        }

        // The item list is set to its top value of 1, and ScrollBarRollBack moves it back to 0
        // after a second.
        if (itemsScrollBar != null)
        {
            itemsScrollBar.value = 1;
            StartCoroutine(ScrollBarRollBack());
        }

    }

    /// <summary>
    /// Lowers the scroll bar by 0.02 per step, with at least one frame between steps, until it
    /// reaches 0; from 1 that takes about 50 steps. The Scrollbar keeps its value within 0 to 1, so
    /// the last step lands on 0 and ends the loop.
    /// </summary>
    IEnumerator ScrollBarRollBack()
    {
        yield return new WaitForSeconds(1.0f);

        while (itemsScrollBar.value > 0)
        {
            yield return new WaitForSeconds(0.01f);
            itemsScrollBar.value = itemsScrollBar.value - 0.02f;
        }

    }


    /// <summary>
    /// Runs from the Invoke in NextToScene after 1.5 to 3 s. IsShowGamePlay makes it open the game
    /// scene only once, even if it is called again.
    /// </summary>
    void CheckGameStillContinue()
    {
        //---------------------------
        if (IsShowGamePlay)
        {
            IsShowGamePlay = false;
            GamePlayScene();
        }

    }

    //Rate Function
    public void RateNow()
    {
        //Url For App
        Application.OpenURL("market://details?id=com.example.fashiongame");

        //Add Coins 
        AddExtraCoin();
        // The 500 coins are saved at once. The dialog closes after 1 s, and the on-screen coin
        // text is refreshed from PlayerPrefs after 4 s.
        Invoke("CloseDialog", 1.0f);
        Invoke("ShowNewCoins", 4.0f);
    }

    void CloseDialog()
    {
        rateScenePopup.SetActive(false);
    }

    //Update Gold Coins
    void ShowNewCoins()
    {
        int num = PlayerPrefs.GetInt("GoldCoins", 0);
        currentCoinText.text = num.ToString();
    }

    //Add Extra Coins
    void AddExtraCoin()
    {
        //Add Extra Coins
        int oldCoin = PlayerPrefs.GetInt("GoldCoins", 0);
        // Adds the reward onto the saved total, so 120 saved becomes 620. It also records that the
        // player has rated, which stops RateManager from asking again.
        PlayerPrefs.SetInt("GoldCoins", oldCoin + 500);

        //Check Rate Already
        PlayerPrefs.SetInt("RateAlready", 1);

        //Check Current Coins
        int num = PlayerPrefs.GetInt("GoldCoins", 0);
    }

    //Rate Management
    void RateManager()
    {
        // Shows the rate dialog 1 s after start when the stored open count is 1, 3, 5, 9 or 11,
        // unless the player has rated. Start calls this before ManageFullAdsShow increments the
        // count, so the first launch reads 0 and the second launch reads 1, which prompts. The
        // single | operators evaluate every comparison but give the same result as ||.
        int timesOfOpen = PlayerPrefs.GetInt("OpenGameTimes", 0);
        int rateAlready = PlayerPrefs.GetInt("RateAlready", 0);

        if (timesOfOpen == 1 | timesOfOpen == 3 | timesOfOpen == 5 | timesOfOpen == 9 | timesOfOpen == 11)
        {
            if (rateAlready == 0)
            {
                Invoke("ShowRate", 1.0f);
            }
        }

    }

    //Show Rate Dialog
    void ShowRate()
    {
        rateScenePopup.SetActive(true);
    }


    /// <summary>
    /// Order matters here. instance is set before CheckCurrentLevel calls through it, and the
    /// animator is fetched before any frame trigger. ManageFullAdsShow must run before the
    /// interstitial wrappers, which do nothing until it sets IsShowFullAds. The navigation flags
    /// are reset, so a reloaded scene starts with the play button unblocked.
    /// </summary>
    void Start()
    {
        instance = this;
        IsShowFullAds = false;
        IsClickNext = false;
        IsShowGamePlay = false;

        //Object
        bigCustomerFrameAnimator = bigCustomerFrame.GetComponent<Animator>();

        //Configuration
        mainMenuScene.SetActive(true);
        loadingScene.SetActive(false);
        receptionBG.SetActive(false);
        girlSelectionScene.SetActive(false);
        gamePlayScene.SetActive(false);
        comparePopup.SetActive(false);
        finalScenePopup.SetActive(false);
        rateScenePopup.SetActive(false);

        //Check Add Screen
        UpdateCurrentCoins();
        CheckCurrentLevel();

        //Admob
        //*************************************************************************
        AndroidAdMob.Client.Init(MY_BANNERS_AD_UNIT_ID);

        //Check Do Rate
        RateManager();

        //Admob Ads
        ManageFullAdsShow();
        StartInterstitialAd();
        LoadInterstitialAd();
    }

    //Call From OnClick()
    public void girlsSelectionMenu()
    {
        // Shows the loading screen and sets the flag that FixedUpdate polls. Girl selection opens
        // from there once an interstitial is ready or 5 s have passed.
        isClickGirlsSelection = true;
        mainMenuScene.SetActive(false);
        loadingScene.SetActive(true);
    }

    //Active Girls Selection
    public void ActiveGirlSelectionMenu()
    {
        // Shows the selection screen over the reception background and hides every other screen
        // and popup, then tries an interstitial 0.5 to 1.5 s later.
        receptionBG.SetActive(true);
        girlSelectionScene.SetActive(true);
        gamePlayScene.SetActive(false);
        comparePopup.SetActive(false);
        finalScenePopup.SetActive(false);
        rateScenePopup.SetActive(false);

        float times = Random.Range(0.5f, 1.5f);
        StartCoroutine(ShowAdsOnMenuGame(times));

    }

    /// <summary>
    /// Waits the given number of seconds, then tries to show an interstitial; the ad only shows
    /// when full ads are enabled.
    /// </summary>
    IEnumerator ShowAdsOnMenuGame(float times)
    {
        yield return new WaitForSeconds(times);
        ShowInterstitialAd();
    }

    /// <summary>
    /// Turns on full ads, sets the interstitial unit and subscribes the load and open handlers,
    /// then stores the open count plus one. The &gt;= 0 check passes for every count this code
    /// stores, since counting starts at 0 and only goes up. For example, a stored 3 enables ads and
    /// saves 4.
    /// </summary>
    void ManageFullAdsShow()
    {
        int numOfOpenGame = PlayerPrefs.GetInt("OpenGameTimes", 0);
        IsShowFullAds = false;

        if (numOfOpenGame >= 0)
        {
            IsShowFullAds = true;
            AndroidAdMob.Client.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
            AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded;
            AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;

        }

        PlayerPrefs.SetInt("OpenGameTimes", (numOfOpenGame + 1));
    }
#endregion

#region Initial_Level
    //_______________________________________________________________________________________________________________
    //Level1 Random
    void Level1()
    {
        //Generate Random Mission
        int max = missionLevel1.Length;
        // Dresses the customer for a level 1 mission. It picks a random mission and shows either
        // its dress or its shirt and pants on both the customer and the compare target. It then
        // picks one of the mission's two hair styles and a random eye, bag, shoes and necklace.
        // Random.Range with ints excludes the upper bound, so r runs from 0 to Length - 1 and the
        // eye from 0 to 3.
        int r = Random.Range(0, max);

        if (missionLevel1[r].myDressType == DressUpSetClass.DressType.DressSets)
        {
            randomDressOrSingle = 1;

            _CustomerShirtImage.enabled = false;
            _CustomerPantsImage.enabled = false;
            _CustomerDressImage.enabled = true;

            _CompareTargetShirtImage.enabled = false;
            _CompareTargetPantsImage.enabled = false;
            _CompareTargetDressImage.enabled = true;

        }
        else
        {
            randomDressOrSingle = 2;

            _CustomerShirtImage.enabled = true;
            _CustomerPantsImage.enabled = true;
            _CustomerDressImage.enabled = false;

            _CompareTargetShirtImage.enabled = true;
            _CompareTargetPantsImage.enabled = true;
            _CompareTargetDressImage.enabled = false;
        }

        //Set Target Model
        _CustomerBodyImage.sprite = girls[0];

        // The player must reach this same eye index through SelectEyes to earn the 10 eye points.
        _CustomerEyeNo = Random.Range(0, 4);
        _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];

        _CustomerDressImage.sprite = missionLevel1[r].dressesLevel;
        _CustomerShirtImage.sprite = missionLevel1[r].shirtsLevel;
        _CustomerPantsImage.sprite = missionLevel1[r].pantsLevel;

        // A coin flip between the mission's two hair styles. Either one scores only if the player
        // picks a hair sprite with the same name.
        if (Random.Range(0, 2) == 0)
        {
            _CustomerHairImage.sprite = missionLevel1[r].hairStyle1;
        }
        else
        {
            _CustomerHairImage.sprite = missionLevel1[r].hairStyle2;
        }

        // The bag, shoes and necklace come from the level's own part arrays, which are the same
        // lists the player cycles through.
        _CustomerBagNo = Random.Range(0, bagsLevel1.Length);
        _CustomerBagsImage.sprite = bagsLevel1[_CustomerBagNo];

        _CustomerShoesNo = Random.Range(0, shoesLevel1.Length);
        _CustomerShoesImage.sprite = shoesLevel1[_CustomerShoesNo];

        _CustomerNecklaceNo = Random.Range(0, necklaceLevel1.Length);
        _CustomerNecklaceImage.sprite = necklaceLevel1[_CustomerNecklaceNo];

        // Copied last, so the compare target shows the finished customer. The enabled flags for
        // shirt, pants and dress were already set above.
        _CompareTargetBodyImage.sprite = _CustomerBodyImage.sprite;
        _CompareTargetEyeImage.sprite = _CustomerEyeImage.sprite;
        _CompareTargetShirtImage.sprite = _CustomerShirtImage.sprite;
        _CompareTargetPantsImage.sprite = _CustomerPantsImage.sprite;
        _CompareTargetDressImage.sprite = _CustomerDressImage.sprite;
        _CompareTargetHairImage.sprite = _CustomerHairImage.sprite;
        _CompareTargetBagsImage.sprite = _CustomerBagsImage.sprite;
        _CompareTargetShoesImage.sprite = _CustomerShoesImage.sprite;
        _CompareTargetNecklaceImage.sprite = _CustomerNecklaceImage.sprite;

    }

    //Level2 Random
    void Level2()
    {
        //Generate Random Mission
        int max = missionLevel2.Length;
        // Same steps as Level1, using the level 2 mission and part arrays.
        int r = Random.Range(0, max);

        if (missionLevel2[r].myDressType == DressUpSetClass.DressType.DressSets)
        {
            randomDressOrSingle = 1;

            _CustomerShirtImage.enabled = false;
            _CustomerPantsImage.enabled = false;
            _CustomerDressImage.enabled = true;

            _CompareTargetShirtImage.enabled = false;
            _CompareTargetPantsImage.enabled = false;
            _CompareTargetDressImage.enabled = true;

        }
        else
        {
            randomDressOrSingle = 2;

            _CustomerShirtImage.enabled = true;
            _CustomerPantsImage.enabled = true;
            _CustomerDressImage.enabled = false;

            _CompareTargetShirtImage.enabled = true;
            _CompareTargetPantsImage.enabled = true;
            _CompareTargetDressImage.enabled = false;
        }

        //Set Target Model
        _CustomerBodyImage.sprite = girls[0];

        _CustomerEyeNo = Random.Range(0, 4);
        _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];

        _CustomerDressImage.sprite = missionLevel2[r].dressesLevel;
        _CustomerShirtImage.sprite = missionLevel2[r].shirtsLevel;
        _CustomerPantsImage.sprite = missionLevel2[r].pantsLevel;

        if (Random.Range(0, 2) == 0)
        {
            _CustomerHairImage.sprite = missionLevel2[r].hairStyle1;
        }
        else
        {
            _CustomerHairImage.sprite = missionLevel2[r].hairStyle2;
        }

        _CustomerBagNo = Random.Range(0, bagsLevel2.Length);
        _CustomerBagsImage.sprite = bagsLevel2[_CustomerBagNo];

        _CustomerShoesNo = Random.Range(0, shoesLevel2.Length);
        _CustomerShoesImage.sprite = shoesLevel2[_CustomerShoesNo];

        _CustomerNecklaceNo = Random.Range(0, necklaceLevel2.Length);
        _CustomerNecklaceImage.sprite = necklaceLevel2[_CustomerNecklaceNo];

        _CompareTargetBodyImage.sprite = _CustomerBodyImage.sprite;
        _CompareTargetEyeImage.sprite = _CustomerEyeImage.sprite;
        _CompareTargetShirtImage.sprite = _CustomerShirtImage.sprite;
        _CompareTargetPantsImage.sprite = _CustomerPantsImage.sprite;
        _CompareTargetDressImage.sprite = _CustomerDressImage.sprite;
        _CompareTargetHairImage.sprite = _CustomerHairImage.sprite;
        _CompareTargetBagsImage.sprite = _CustomerBagsImage.sprite;
        _CompareTargetShoesImage.sprite = _CustomerShoesImage.sprite;
        _CompareTargetNecklaceImage.sprite = _CustomerNecklaceImage.sprite;

    }


    //Level3 Random
    void Level3()
    {
        //Generate Random Mission
        int max = missionLevel3.Length;
        // Same steps as Level1, using the level 3 mission and part arrays.
        int r = Random.Range(0, max);

        if (missionLevel3[r].myDressType == DressUpSetClass.DressType.DressSets)
        {
            randomDressOrSingle = 1;

            _CustomerShirtImage.enabled = false;
            _CustomerPantsImage.enabled = false;
            _CustomerDressImage.enabled = true;

            _CompareTargetShirtImage.enabled = false;
            _CompareTargetPantsImage.enabled = false;
            _CompareTargetDressImage.enabled = true;

        }
        else
        {
            randomDressOrSingle = 2;

            _CustomerShirtImage.enabled = true;
            _CustomerPantsImage.enabled = true;
            _CustomerDressImage.enabled = false;

            _CompareTargetShirtImage.enabled = true;
            _CompareTargetPantsImage.enabled = true;
            _CompareTargetDressImage.enabled = false;
        }

        //Set Target Model
        _CustomerBodyImage.sprite = girls[0];

        _CustomerEyeNo = Random.Range(0, 4);
        _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];

        _CustomerDressImage.sprite = missionLevel3[r].dressesLevel;
        _CustomerShirtImage.sprite = missionLevel3[r].shirtsLevel;
        _CustomerPantsImage.sprite = missionLevel3[r].pantsLevel;

        if (Random.Range(0, 2) == 0)
        {
            _CustomerHairImage.sprite = missionLevel3[r].hairStyle1;
        }
        else
        {
            _CustomerHairImage.sprite = missionLevel3[r].hairStyle2;
        }

        _CustomerBagNo = Random.Range(0, bagsLevel3.Length);
        _CustomerBagsImage.sprite = bagsLevel3[_CustomerBagNo];

        _CustomerShoesNo = Random.Range(0, shoesLevel3.Length);
        _CustomerShoesImage.sprite = shoesLevel3[_CustomerShoesNo];

        _CustomerNecklaceNo = Random.Range(0, necklaceLevel3.Length);
        _CustomerNecklaceImage.sprite = necklaceLevel3[_CustomerNecklaceNo];

        _CompareTargetBodyImage.sprite = _CustomerBodyImage.sprite;
        _CompareTargetEyeImage.sprite = _CustomerEyeImage.sprite;
        _CompareTargetShirtImage.sprite = _CustomerShirtImage.sprite;
        _CompareTargetPantsImage.sprite = _CustomerPantsImage.sprite;
        _CompareTargetDressImage.sprite = _CustomerDressImage.sprite;
        _CompareTargetHairImage.sprite = _CustomerHairImage.sprite;
        _CompareTargetBagsImage.sprite = _CustomerBagsImage.sprite;
        _CompareTargetShoesImage.sprite = _CustomerShoesImage.sprite;
        _CompareTargetNecklaceImage.sprite = _CustomerNecklaceImage.sprite;

    }

    //Level4 Random
    void Level4()
    {

        //Generate Random Mission
        int max = missionLevel4.Length;
        // Same steps as Level1, using the level 4 mission and part arrays.
        int r = Random.Range(0, max);

        if (missionLevel4[r].myDressType == DressUpSetClass.DressType.DressSets)
        {
            randomDressOrSingle = 1;

            _CustomerShirtImage.enabled = false;
            _CustomerPantsImage.enabled = false;
            _CustomerDressImage.enabled = true;

            _CompareTargetShirtImage.enabled = false;
            _CompareTargetPantsImage.enabled = false;
            _CompareTargetDressImage.enabled = true;

        }
        else
        {
            randomDressOrSingle = 2;

            _CustomerShirtImage.enabled = true;
            _CustomerPantsImage.enabled = true;
            _CustomerDressImage.enabled = false;

            _CompareTargetShirtImage.enabled = true;
            _CompareTargetPantsImage.enabled = true;
            _CompareTargetDressImage.enabled = false;
        }

        //Set Target Model
        _CustomerBodyImage.sprite = girls[0];

        _CustomerEyeNo = Random.Range(0, 4);
        _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];

        _CustomerDressImage.sprite = missionLevel4[r].dressesLevel;
        _CustomerShirtImage.sprite = missionLevel4[r].shirtsLevel;
        _CustomerPantsImage.sprite = missionLevel4[r].pantsLevel;

        if (Random.Range(0, 2) == 0)
        {
            _CustomerHairImage.sprite = missionLevel4[r].hairStyle1;
        }
        else
        {
            _CustomerHairImage.sprite = missionLevel4[r].hairStyle2;
        }

        _CustomerBagNo = Random.Range(0, bagsLevel4.Length);
        _CustomerBagsImage.sprite = bagsLevel4[_CustomerBagNo];

        _CustomerShoesNo = Random.Range(0, shoesLevel4.Length);
        _CustomerShoesImage.sprite = shoesLevel4[_CustomerShoesNo];

        _CustomerNecklaceNo = Random.Range(0, necklaceLevel4.Length);
        _CustomerNecklaceImage.sprite = necklaceLevel4[_CustomerNecklaceNo];

        _CompareTargetBodyImage.sprite = _CustomerBodyImage.sprite;
        _CompareTargetEyeImage.sprite = _CustomerEyeImage.sprite;
        _CompareTargetShirtImage.sprite = _CustomerShirtImage.sprite;
        _CompareTargetPantsImage.sprite = _CustomerPantsImage.sprite;
        _CompareTargetDressImage.sprite = _CustomerDressImage.sprite;
        _CompareTargetHairImage.sprite = _CustomerHairImage.sprite;
        _CompareTargetBagsImage.sprite = _CustomerBagsImage.sprite;
        _CompareTargetShoesImage.sprite = _CustomerShoesImage.sprite;
        _CompareTargetNecklaceImage.sprite = _CustomerNecklaceImage.sprite;

    }

    //Select Model Management
    void SetUpModel()
    {
        //Active Object 
        shirtImage.enabled = true;
        // Resets which of the player's layers show at the start of a round. Shirt, pants and hair
        // show; dress, shoes, bag, necklace and extras stay hidden until picked. Sprites are not
        // reset here, so each layer keeps the sprite it was last given.
        pantsImage.enabled = true;
        dressImage.enabled = false;
        shoesImage.enabled = false;
        hairImage.enabled = true;
        bagsImage.enabled = false;
        necklaceImage.enabled = false;
        extrasImage.enabled = false;

        //Generate Random Body
        modelNo = currentLevel - 1;
        // modelNo is the level minus one and picks the starting eye, so level 3 starts with eye 2.
        // Every level uses girls[0] for the body.
        bodyImage.sprite = girls[0];

        //Generate Compare Body
        _CompareCurrentBodyImage.sprite = bodyImage.sprite;

        //Generate Initial Eyes
        currentEye = modelNo;
        // One past the last index, so the first SelectEyes tap shows the last eye.
        eyeNo = eyesOpen.Length;
        eyeImage.sprite = eyesOpen[modelNo];

    }

    //Calling In GamePlay Scene
    void SetupGameLevel()
    {
        // SetUpModel runs first, resetting the player's layers before a Level method sets the
        // customer. Level 4 has no customer frame and gets no Level call here. The two blink loops
        // are started by name.
        SetUpModel();

        if (currentLevel == 1)
        {
            Level1();
        }
        else if (currentLevel == 2)
        {
            Level2();
        }
        else if (currentLevel == 3)
        {
            Level3();
        }
        StartCoroutine("EyeWinking");
        StartCoroutine("CustomerEyeWinking");
    }

    //Unlock Function
    public void UnlockModel(string modelName, int modelPrice)
    {
        //Setup Dialog Value
        dialogModelName = modelName;
        // Stores the tapped model's name and price in the dialog fields; nothing is charged or
        // unlocked here.
        dialogModelPrice = modelPrice;
    }

    //Refresh Gold Coins
    public void UpdateCurrentCoins()
    {
        // Shows the saved coin total, or 0 when nothing has been saved yet.
        int num = PlayerPrefs.GetInt("GoldCoins", 0);
        currentCoinText.text = num.ToString();
    }

    //Check Level And Active Model
    public void SetCurrentModelActive(int modelNo)
    {
        // Refreshes the model selection screen. For models 2 to 4, the lock overlay shows and the
        // play button hides unless the model's unlock flag is 1. Then the play button of the
        // chosen model is shown and the other three are hidden. The choice is saved as
        // CurrentModelNo and becomes currentLevel, which selects the level arrays from then on. A
        // modelNo outside 1 to 4 changes no play button but still becomes currentLevel.
        int level2 = PlayerPrefs.GetInt("UnlockModel2", 0);
        int level3 = PlayerPrefs.GetInt("UnlockModel3", 0);
        int level4 = PlayerPrefs.GetInt("UnlockModel4", 0);

        if (level2 == 1)
        {
            unlock_Model2.SetActive(false);
            iconUnlock_Model2.SetActive(false);
        }
        else
        {
            unlock_Model2.SetActive(true);
            iconUnlock_Model2.SetActive(true);
            playNow_Model2.SetActive(false);
        }

        if (level3 == 1)
        {
            unlock_Model3.SetActive(false);
            iconUnlock_Model3.SetActive(false);
        }
        else
        {
            unlock_Model3.SetActive(true);
            iconUnlock_Model3.SetActive(true);
            playNow_Model3.SetActive(false);
        }

        if (level4 == 1)
        {
            unlock_Model4.SetActive(false);
            iconUnlock_Model4.SetActive(false);
        }
        else
        {
            unlock_Model4.SetActive(true);
            iconUnlock_Model4.SetActive(true);
            playNow_Model4.SetActive(false);
        }


        if (modelNo == 1)
        {
            playNow_Model1.SetActive(true);
            playNow_Model2.SetActive(false);
            playNow_Model3.SetActive(false);
            playNow_Model4.SetActive(false);
        }
        else if (modelNo == 2)
        {
            playNow_Model1.SetActive(false);
            playNow_Model2.SetActive(true);
            playNow_Model3.SetActive(false);
            playNow_Model4.SetActive(false);
        }
        else if (modelNo == 3)
        {
            playNow_Model1.SetActive(false);
            playNow_Model2.SetActive(false);
            playNow_Model3.SetActive(true);
            playNow_Model4.SetActive(false);
        }
        else if (modelNo == 4)
        {
            playNow_Model1.SetActive(false);
            playNow_Model2.SetActive(false);
            playNow_Model3.SetActive(false);
            playNow_Model4.SetActive(true);
        }

        //Keep Current Scene
        PlayerPrefs.SetInt("CurrentModelNo", modelNo);

        //Assign Current Level
        currentLevel = modelNo;

    }

#endregion

#region List_Management(TilePallet)
    //_______________________________________________________________________
    int _scoreForDressUp = 0;
    /// <summary>
    /// Adds match points onto _scoreForDressUp by comparing the customer's sprite names with the
    /// player's. A dress target gives 30 for the dress; a shirt and pants target gives 15 for each.
    /// Hair gives 20, shoes 20, bag 10, necklace 10 and eyes 10. Every compared image needs a
    /// sprite, since its name is read before its enabled flag is checked. Example from a field at
    /// 0: shirt and pants right (30), hair right (20), no shoes, bag and eyes right (20) gives 70,
    /// which pays 76 coins.
    /// </summary>
    void SummayScore()
    {
        //Get Score For Dress
        if (randomDressOrSingle == 1)
        {
            // Parts are matched by sprite name rather than by reference, so the customer and the
            // player must draw from sprites with matching names. Clothes score only while worn.
            if (_CustomerDressImage.sprite.name == dressImage.sprite.name && dressImage.enabled)
            {
                _scoreForDressUp = _scoreForDressUp + 30;
            }
        }
        else
        {
            if (_CustomerShirtImage.sprite.name == shirtImage.sprite.name && shirtImage.enabled)
            {
                _scoreForDressUp = _scoreForDressUp + 15;
            }

            if (_CustomerPantsImage.sprite.name == pantsImage.sprite.name && pantsImage.enabled)
            {
                _scoreForDressUp = _scoreForDressUp + 15;
            }
        }

        if (_CustomerHairImage.sprite.name == hairImage.sprite.name)
        {
            _scoreForDressUp = _scoreForDressUp + 20;
        }

        if (_CustomerShoesImage.sprite.name == shoesImage.sprite.name && shoesImage.enabled)
        {
            _scoreForDressUp = _scoreForDressUp + 20;
        }

        if (_CustomerBagsImage.sprite.name == bagsImage.sprite.name && bagsImage.enabled)
        {
            _scoreForDressUp = _scoreForDressUp + 10;
        }

        if (_CustomerNecklaceImage.sprite.name == necklaceImage.sprite.name && necklaceImage.enabled)
        {
            _scoreForDressUp = _scoreForDressUp + 10;
        }

        // The eyes are matched open, so a blink at the end of the round does not count.
        if (eyesOpen[_CustomerEyeNo].name == eyesOpen[currentEye].name)
        {
            _scoreForDressUp = _scoreForDressUp + 10;
        }

        //Summary Score
        percentSimilar = _scoreForDressUp;

        //100 coins
        if (percentSimilar >= 100)
        {
            // Coin bands: 100 or more pays 100, 80 and up pays 85, 70 pays 76, 60 pays 65, 50 pays
            // 55, 40 pays 45, 30 pays 35, 20 pays 20, 10 pays 10, and 0 pays nothing. The reward
            // is then added straight to the saved coins; this method does not refresh the coin
            // text.
            goldCoins = 100;
        }
        //85 coins
        else if (percentSimilar >= 80)
        {
            goldCoins = 85;
        }
        // 76 coins
        else if (percentSimilar >= 70)
        {
            goldCoins = 76;
        }
        // 65 coins
        else if (percentSimilar >= 60)
        {
            goldCoins = 65;
        }
        // 55 coins
        else if (percentSimilar >= 50)
        {
            goldCoins = 55;
        }
        // 45 coins
        else if (percentSimilar >= 40)
        {
            goldCoins = 45;
        }
        // 35 coins
        else if (percentSimilar >= 30)
        {
            goldCoins = 35;
        }
        // 20 coins
        else if (percentSimilar >= 20)
        {
            goldCoins = 20;
        }
        // 10 coins
        else if (percentSimilar >= 10)
        {
            goldCoins = 10;
        }
        // 0 coins
        else if (percentSimilar <= 0)
        {
            goldCoins = 0;
        }

        //Save Coins
        PlayerPrefs.SetInt("GoldCoins", (PlayerPrefs.GetInt("GoldCoins", 0)) + goldCoins);
    }

    //Select Eyes
    public void SelectEyes()
    {
        // Steps the eye cursor back by one and wraps from 0 to the last index, so with 4 eyes 0
        // goes to 3. The chosen index becomes currentEye, which the blink loop and scoring use,
        // and the compare view gets the open sprite.
        eyeImage.sprite = eyesOpen[modelNo];

        if (eyeNo <= 0)
        {
            eyeNo = eyesOpen.Length - 1;
        }
        else
        {
            eyeNo = eyeNo - 1;
        }
        eyeImage.sprite = eyesOpen[eyeNo];
        currentEye = eyeNo;

        //Compare Update 
        _CompareCurrentEyeImage.sprite = eyesOpen[eyeNo];

    }

    //Select Dress
    public void SelectDresses()
    {
        // Each tap steps the dress cursor back through the current level's dress array, wrapping
        // from 0 to the end, so with 5 dresses the taps go 0, 4, 3. Wearing a dress hides the
        // shirt and pants on both the model and the compare view, so they no longer score.
        playerSelectDressOrSingle = 1;

        shirtImage.enabled = false;
        pantsImage.enabled = false;
        dressImage.enabled = true;

        if (currentLevel == 1)
        {
            if (dressNo <= 0)
            {
                dressNo = dressesLevel1.Length - 1;
            }
            else
            {
                dressNo = dressNo - 1;
            }
            dressImage.sprite = dressesLevel1[dressNo];
        }
        else if (currentLevel == 2)
        {
            if (dressNo <= 0)
            {
                dressNo = dressesLevel2.Length - 1;
            }
            else
            {
                dressNo = dressNo - 1;
            }
            dressImage.sprite = dressesLevel2[dressNo];
        }
        else if (currentLevel == 3)
        {
            if (dressNo <= 0)
            {
                dressNo = dressesLevel3.Length - 1;
            }
            else
            {
                dressNo = dressNo - 1;
            }
            dressImage.sprite = dressesLevel3[dressNo];
        }
        else if (currentLevel == 4)
        {
            if (dressNo <= 0)
            {
                dressNo = dressesLevel4.Length - 1;
            }
            else
            {
                dressNo = dressNo - 1;
            }
            dressImage.sprite = dressesLevel4[dressNo];
        }

        currentDressNo = dressNo;

        _CompareCurrentDressImage.enabled = true;
        _CompareCurrentShirtImage.enabled = false;
        _CompareCurrentPantsImage.enabled = false;

        //Update Compare Image
        _CompareCurrentDressImage.sprite = dressImage.sprite;

    }

    //Select Shirt
    public void SelectShirt()
    {
        // Picking a shirt puts the shirt and pants back on and hides the dress, so the dress no
        // longer scores; the pants keep their last sprite. The cursor steps back with the same
        // wrap as the dress.
        playerSelectDressOrSingle = 2;
        shirtImage.enabled = true;
        pantsImage.enabled = true;

        dressImage.enabled = false;

        if (currentLevel == 1)
        {
            if (shirtNo <= 0)
            {
                shirtNo = shirtsLevel1.Length - 1;
            }
            else
            {
                shirtNo = shirtNo - 1;
            }
            shirtImage.sprite = shirtsLevel1[shirtNo];
        }
        else if (currentLevel == 2)
        {
            if (shirtNo <= 0)
            {
                shirtNo = shirtsLevel2.Length - 1;
            }
            else
            {
                shirtNo = shirtNo - 1;
            }
            shirtImage.sprite = shirtsLevel2[shirtNo];
        }
        else if (currentLevel == 3)
        {
            if (shirtNo <= 0)
            {
                shirtNo = shirtsLevel3.Length - 1;
            }
            else
            {
                shirtNo = shirtNo - 1;
            }
            shirtImage.sprite = shirtsLevel3[shirtNo];
        }
        else if (currentLevel == 4)
        {
            if (shirtNo <= 0)
            {
                shirtNo = shirtsLevel4.Length - 1;
            }
            else
            {
                shirtNo = shirtNo - 1;
            }
            shirtImage.sprite = shirtsLevel4[shirtNo];
        }

        currentShirtNo = shirtNo;

        _CompareCurrentDressImage.enabled = false; ;
        _CompareCurrentShirtImage.enabled = true;
        _CompareCurrentPantsImage.enabled = true;

        //Update Compare Image
        _CompareCurrentShirtImage.sprite = shirtImage.sprite;

    }

    //Select Pants
    public void SelectPants()
    {
        // Mirror of SelectShirt for the pants: it also turns the shirt back on with its last
        // sprite.
        playerSelectDressOrSingle = 2;
        shirtImage.enabled = true;
        pantsImage.enabled = true;

        dressImage.enabled = false;

        if (currentLevel == 1)
        {
            if (pantsNo <= 0)
            {
                pantsNo = pantsLevel1.Length - 1;
            }
            else
            {
                pantsNo = pantsNo - 1;
            }

            pantsImage.sprite = pantsLevel1[pantsNo];
        }
        else if (currentLevel == 2)
        {
            if (pantsNo <= 0)
            {
                pantsNo = pantsLevel2.Length - 1;
            }
            else
            {
                pantsNo = pantsNo - 1;
            }

            pantsImage.sprite = pantsLevel2[pantsNo];
        }
        else if (currentLevel == 3)
        {
            if (pantsNo <= 0)
            {
                pantsNo = pantsLevel3.Length - 1;
            }
            else
            {
                pantsNo = pantsNo - 1;
            }

            pantsImage.sprite = pantsLevel3[pantsNo];
        }
        else if (currentLevel == 4)
        {
            if (pantsNo <= 0)
            {
                pantsNo = pantsLevel4.Length - 1;
            }
            else
            {
                pantsNo = pantsNo - 1;
            }

            pantsImage.sprite = pantsLevel4[pantsNo];
        }

        currentPantsNo = pantsNo;

        _CompareCurrentDressImage.enabled = false;
        _CompareCurrentShirtImage.enabled = true;
        _CompareCurrentPantsImage.enabled = true;

        //Update Compare Image
        _CompareCurrentPantsImage.sprite = pantsImage.sprite;

    }

    //Select Shoes
    public void SelectShoes()
    {
        // Shoes start hidden in SetUpModel, so the first tap shows them and, from cursor 0, wraps
        // to the last pair of the level. Shoes count in SummayScore only while shown.
        shoesImage.enabled = true;

        if (currentLevel == 1)
        {
            if (shoesNo <= 0)
            {
                shoesNo = shoesLevel1.Length - 1;
            }
            else
            {
                shoesNo = shoesNo - 1;
            }
            shoesImage.sprite = shoesLevel1[shoesNo];

        }
        else if (currentLevel == 2)
        {
            if (shoesNo <= 0)
            {
                shoesNo = shoesLevel2.Length - 1;
            }
            else
            {
                shoesNo = shoesNo - 1;
            }
            shoesImage.sprite = shoesLevel2[shoesNo];

        }
        else if (currentLevel == 3)
        {
            if (shoesNo <= 0)
            {
                shoesNo = shoesLevel3.Length - 1;
            }
            else
            {
                shoesNo = shoesNo - 1;
            }
            shoesImage.sprite = shoesLevel3[shoesNo];

        }
        else if (currentLevel == 4)
        {
            if (shoesNo <= 0)
            {
                shoesNo = shoesLevel4.Length - 1;
            }
            else
            {
                shoesNo = shoesNo - 1;
            }
            shoesImage.sprite = shoesLevel4[shoesNo];

        }

        currentShoesNo = shoesNo;
        _CompareCurrentShoesImage.enabled = true;

        //Update Compare Image
        _CompareCurrentShoesImage.sprite = shoesImage.sprite;

    }

    //Select Hair
    public void SelectHair()
    {
        // Hair is visible from SetUpModel on, and SummayScore compares its name whether it is
        // shown or not. The cursor wraps like the others.
        hairImage.enabled = true;

        if (currentLevel == 1)
        {
            if (hairNo <= 0)
            {
                hairNo = hairLevel1.Length - 1;
            }
            else
            {
                hairNo = hairNo - 1;
            }
            hairImage.sprite = hairLevel1[hairNo];
        }
        else if (currentLevel == 2)
        {
            if (hairNo <= 0)
            {
                hairNo = hairLevel2.Length - 1;
            }
            else
            {
                hairNo = hairNo - 1;
            }
            hairImage.sprite = hairLevel2[hairNo];
        }
        else if (currentLevel == 3)
        {
            if (hairNo <= 0)
            {
                hairNo = hairLevel3.Length - 1;
            }
            else
            {
                hairNo = hairNo - 1;
            }
            hairImage.sprite = hairLevel3[hairNo];
        }
        else if (currentLevel == 4)
        {
            if (hairNo <= 0)
            {
                hairNo = hairLevel4.Length - 1;
            }
            else
            {
                hairNo = hairNo - 1;
            }
            hairImage.sprite = hairLevel4[hairNo];
        }

        currentHairNo = hairNo;
        _CompareCurrentHairImage.enabled = true;

        //Update Compare Image
        _CompareCurrentHairImage.sprite = hairImage.sprite;

    }

    //Select Bags
    public void SelectBags()
    {
        // Bags start hidden. The first tap shows one and steps the cursor the same way as the
        // other parts.
        bagsImage.enabled = true;

        if (currentLevel == 1)
        {
            if (bagNo <= 0)
            {
                bagNo = bagsLevel1.Length - 1;
            }
            else
            {
                bagNo = bagNo - 1;
            }
            bagsImage.sprite = bagsLevel1[bagNo];
        }
        else if (currentLevel == 2)
        {
            if (bagNo <= 0)
            {
                bagNo = bagsLevel2.Length - 1;
            }
            else
            {
                bagNo = bagNo - 1;
            }
            bagsImage.sprite = bagsLevel2[bagNo];
        }
        else if (currentLevel == 3)
        {
            if (bagNo <= 0)
            {
                bagNo = bagsLevel3.Length - 1;
            }
            else
            {
                bagNo = bagNo - 1;
            }
            bagsImage.sprite = bagsLevel3[bagNo];
        }
        else if (currentLevel == 4)
        {
            if (bagNo <= 0)
            {
                bagNo = bagsLevel4.Length - 1;
            }
            else
            {
                bagNo = bagNo - 1;
            }
            bagsImage.sprite = bagsLevel4[bagNo];
        }

        currentBagNo = bagNo;
        _CompareCurrentBagsImage.enabled = true;

        //Update Compare Image
        _CompareCurrentBagsImage.sprite = bagsImage.sprite;

    }


    //Select Necklace
    public void SelectNecklace()
    {
        // Necklaces start hidden. The first tap shows one and steps the cursor the same way as the
        // other parts.
        necklaceImage.enabled = true;

        if (currentLevel == 1)
        {
            if (necklaceNo <= 0)
            {
                necklaceNo = necklaceLevel1.Length - 1;
            }
            else
            {
                necklaceNo = necklaceNo - 1;
            }
            necklaceImage.sprite = necklaceLevel1[necklaceNo];
        }
        else if (currentLevel == 2)
        {
            if (necklaceNo <= 0)
            {
                necklaceNo = necklaceLevel2.Length - 1;
            }
            else
            {
                necklaceNo = necklaceNo - 1;
            }
            necklaceImage.sprite = necklaceLevel2[necklaceNo];
        }
        else if (currentLevel == 3)
        {
            if (necklaceNo <= 0)
            {
                necklaceNo = necklaceLevel3.Length - 1;
            }
            else
            {
                necklaceNo = necklaceNo - 1;
            }
            necklaceImage.sprite = necklaceLevel3[necklaceNo];
        }
        else if (currentLevel == 4)
        {
            if (necklaceNo <= 0)
            {
                necklaceNo = necklaceLevel4.Length - 1;
            }
            else
            {
                necklaceNo = necklaceNo - 1;
            }
            necklaceImage.sprite = necklaceLevel4[necklaceNo];
        }

        currentNecklaceNo = necklaceNo;

        _CompareCurrentNecklaceImage.enabled = true;

        //Update Compare Image
        _CompareCurrentNecklaceImage.sprite = necklaceImage.sprite;
    }

#endregion

#region Control_Information_Flows
    //_________________________________________________________________________

    //Check Current Level
    void CheckCurrentLevel()
    {
        // Selects the highest unlocked model. Model 1 is set first, and each unlocked model above
        // it overrides the last, because SetCurrentModelActive saves its argument as currentLevel.
        // Example: with 2 unlocked, 3 locked and 4 unlocked, the calls go 1, 2, 4 and the level
        // ends on 4.
        int level2 = PlayerPrefs.GetInt("UnlockModel2", 0);
        int level3 = PlayerPrefs.GetInt("UnlockModel3", 0);
        int level4 = PlayerPrefs.GetInt("UnlockModel4", 0);


        instance.SetCurrentModelActive(1);

        if (level2 == 1)
        {
            instance.SetCurrentModelActive(2);
        }

        if (level3 == 1)
        {
            instance.SetCurrentModelActive(3);
        }

        if (level4 == 1)
        {
            instance.SetCurrentModelActive(4);
        }

    }

    /// <summary>
    /// Called 1.5 s into a round. It shrinks the customer frame only if the frame is still big, so
    /// a shrink by the player in the meantime does not get a second trigger.
    /// </summary>
    void MinimizeFrame()
    {
        if (bigCustomerFrameState)
        {
            bigCustomerFrameAnimator.SetTrigger("isRotateToSmall");
            bigCustomerFrameState = false;
        }
    }



    /// <summary>
    /// Handles the end flag on the next frame. It stops the repeating CountDown, clears the flag so
    /// this block runs once, and shows the final popup on level 4 or the compare popup otherwise.
    /// </summary>
    void Update()
    {
        if (gameOver)
        {
            CancelInvoke("CountDown");
            gameOver = false;

            //Show PopUp Compare
            if (currentLevel == 4)
            {
                finalScenePopup.SetActive(true);
            }
            else
            {
                comparePopup.SetActive(true);
            }

        }
    }

    //CountDown Clock
    void CountDown()
    {
        // Runs once per second from GamePlayScene. Each tick shows the seconds left and then
        // decrements, so 120 shows 02:00 and the zero tick comes 121 ticks in. At 0 it shows
        // 00:00, stops the clock animation and scores the round; Update then cancels further
        // ticks.
        if (timeOut == 0)
        {
            gameOver = true;
            clockText.text = SecondToClock(0);
            clockAnimator.enabled = false;

            PopupWhenGameover();
        }
        else if (timeOut > 0)
        {
            clockText.text = SecondToClock(timeOut);
            timeOut = timeOut - 1;
        }
    }

    /// <summary>
    /// Formats seconds as mm:ss, or as hh:mm:ss from one hour up, with two digits per field. For
    /// example, 75 gives 01:15 and 3725 gives 01:02:05.
    /// </summary>
    string SecondToClock(int second)
    {
        System.TimeSpan FromSeconds = System.TimeSpan.FromSeconds(second);
        string strTime = string.Empty;

        if (FromSeconds.Hours > 0)
        {
            strTime = string.Format("{0:D2}:{1:D2}:{2:D2}", FromSeconds.Hours, FromSeconds.Minutes, FromSeconds.Seconds);
        }
        else
        {
            strTime = string.Format("{0:D2}:{1:D2}", FromSeconds.Minutes, FromSeconds.Seconds);
        }

        return strTime;
    }

    /// <summary>
    /// Creates the hidden banner through the V1 method, then only waits for the given time.
    /// </summary>
    IEnumerator PlayGameNow(float times)
    {
        CreateBannerBottomRightV1();

        yield return new WaitForSeconds(times);

    }

    //Moving to GamePlay Scene
    public void NextToScene(int sceneNo)
    {
        //Check Click Next
        if (sceneNo == 2)
        {
            // IsClickNext blocks repeat taps from scheduling the game scene more than once. It is
            // reset in Start, that is, on a scene reload, and when BackToScene leaves the round.
            if (!IsClickNext)
            {
                IsClickNext = true;
                IsShowGamePlay = true;

                // The game scene opens after a random 1.5 to 3 s, through CheckGameStillContinue.
                float times = Random.Range(1.5f, 3.0f);
                Invoke("CheckGameStillContinue", times);

            }

        }
        else if (sceneNo == 1)
        {
            //Buttom Girl Selection
            girlSelectionScene.SetActive(true);
            gamePlayScene.SetActive(false);

            // Reloads the active scene by name. This creates a new instance whose Start runs again
            // and resets all fields and screen states.
            string sceneName = SceneManager.GetActiveScene().name;
            SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
        }
        else if (sceneNo == 3)
        {
            if (currentLevel == 4)
            {
                // Level 4 ends on the final show. The player's look is copied, the score count-up
                // starts and an interstitial is tried after 2 s. Other levels score the round and
                // show the compare popup at once; this also stops the clock through Update.
                finalScenePopup.SetActive(true);
                Lv4FinalDressing();
                StartCoroutine("CalculateTargetScore");
                Invoke("LevelComplete", 2.0f);
            }
            else
            {
                PopupWhenGameover();
            }

        }
        else if (sceneNo == 4)
        {
            //Destroy Banner Ads
            AdmobBannerDestroy();
        }

    }

    //Set Up LV4 Model
    void Lv4FinalDressing()
    {
        //Body
        _finalBodyImage.sprite = bodyImage.sprite;

        //Dress (Shirt & Pants) 
        if (dressImage.enabled)
        {
            //Dress
            _finalDressImage.enabled = true;
            // Copies the player's look onto the final model: the dress or the shirt and pants,
            // whichever is worn, plus the hair, the open eye, and any bag, shoes or necklace that
            // is shown. Accessories that are hidden are not turned off here, so their final images
            // keep whatever state they had.
            _finalShirtImage.enabled = false;
            _finalPantsImage.enabled = false;
            _finalDressImage.sprite = dressImage.sprite;
        }
        else
        {
            //Shirt & Pants
            _finalDressImage.enabled = false;
            _finalShirtImage.enabled = true;
            _finalPantsImage.enabled = true;
            _finalShirtImage.sprite = shirtImage.sprite;
            _finalPantsImage.sprite = pantsImage.sprite;
        }

        //Hair
        _finalHairImage.sprite = hairImage.sprite;

        //Bags
        if (bagsImage.enabled)
        {
            _finalBagsImage.enabled = true;
            _finalBagsImage.sprite = bagsImage.sprite;
        }

        //Shoes
        if (shoesImage.enabled)
        {
            _finalShoesImage.enabled = true;
            _finalShoesImage.sprite = shoesImage.sprite;
        }

        //Necklace
        if (necklaceImage.enabled)
        {
            _finalNecklaceImage.enabled = true;
            _finalNecklaceImage.sprite = necklaceImage.sprite;
        }

        //Eye
        _finalEyeImage.sprite = eyesOpen[currentEye];
    }

    //Calculate Target And Score
    IEnumerator CalculateTargetScore()
    {
        // The final show's score does not depend on the outfit. A target from 1 to 4 sets the
        // target text and three possible scores, each at least the target, and one of them is
        // picked at random. The shown score then counts up in steps of 10,000 every 0.1 s with a
        // tick sound. Every score is a multiple of 10,000, so the count stops exactly on the pick;
        // 400,000 takes 40 steps, about 4 s.
        int iTarget = Random.Range(1, 5);
        int aux = 200000;
        int iScore;

        if (iTarget == 1)
        {
            aux = 200000;
            yourTargetText.text = "250,000";
            iScore = Random.Range(3, 6);

            if (iScore == 3)
            {
                iScore = 300000;
            }
            else if (iScore == 4)
            {
                iScore = 450000;
            }
            else if (iScore == 5)
            {
                iScore = 500000;
            }
        }
        else if (iTarget == 2)
        {
            aux = 270000;
            yourTargetText.text = "300,000";
            iScore = Random.Range(3, 6);

            if (iScore == 3)
            {
                iScore = 350000;
            }
            else if (iScore == 4)
            {
                iScore = 400000;
            }
            else if (iScore == 5)
            {
                iScore = 550000;
            }
        }
        else if (iTarget == 3)
        {
            aux = 300000;
            yourTargetText.text = "350,000";
            iScore = Random.Range(3, 6);

            if (iScore == 3)
            {
                iScore = 350000;
            }
            else if (iScore == 4)
            {
                iScore = 470000;
            }
            else if (iScore == 5)
            {
                iScore = 600000;
            }
        }
        else if (iTarget == 4)
        {
            aux = 380000;
            yourTargetText.text = "400,000";
            iScore = Random.Range(3, 6);

            if (iScore == 3)
            {
                iScore = 450000;
            }
            else if (iScore == 4)
            {
                iScore = 470000;
            }
            else if (iScore == 5)
            {
                iScore = 900000;
            }

        }
        else
        {
            yourTargetText.text = "200,000";
            iScore = Random.Range(3, 6);

            if (iScore == 3)
            {
                iScore = 450000;
            }
            else if (iScore == 4)
            {
                iScore = 470000;
            }
            else if (iScore == 5)
            {
                iScore = 900000;
            }

        }

        yourScoreText.text = "100,000";
        yield return new WaitForSeconds(0.5f);
        int runningAux = 10000;

        aux = 0;
        while (aux < iScore)
        {
            aux = aux + runningAux;
            // The ##,# format adds group separators, so 120000 shows as 120,000 in cultures that
            // group with commas.
            yourScoreText.text = aux.ToString("##,#");
            GetComponent<AudioSource>().PlayOneShot(audioCountScore);
            yield return new WaitForSeconds(0.1f);
        }

    }

    //Pop up When GameOver
    void PopupWhenGameover()
    {
        // SummayScore must run first, because it sets percentSimilar and goldCoins, which the
        // animation choice and both counting coroutines read. Setting gameOver lets Update cancel
        // the clock.
        SummayScore();

        gameOver = true;
        comparePopup.SetActive(true);

        // Animation bands: 0; 100 or more; 80 and up; 60 and up; exactly 50; 40 and up, which
        // covers 40, 45 and 55; and everything else from 10 to 35 uses the 20 percent animation.
        // For example, 55 triggers is40Percent.
        if (percentSimilar == 0)
        {
            percentAnimator.SetTrigger("is0Percent");
            lightAnimator.SetTrigger("is0Percent");

        }
        else if (percentSimilar >= 100)
        {
            percentAnimator.SetTrigger("is100Percent");
            lightAnimator.SetTrigger("is100Percent");
        }
        else if (percentSimilar >= 80)
        {
            percentAnimator.SetTrigger("is80Percent");
            lightAnimator.SetTrigger("is80Percent");
        }
        else if (percentSimilar >= 60)
        {
            percentAnimator.SetTrigger("is60Percent");
            lightAnimator.SetTrigger("is60Percent");
        }
        else if (percentSimilar == 50)
        {
            percentAnimator.SetTrigger("is50Percent");
            lightAnimator.SetTrigger("is50Percent");
        }
        else if (percentSimilar >= 40)
        {
            percentAnimator.SetTrigger("is40Percent");
            lightAnimator.SetTrigger("is40Percent");
        }
        else if (percentSimilar >= 0)
        {
            percentAnimator.SetTrigger("is20Percent");
            lightAnimator.SetTrigger("is20Percent");
        }

        StartCoroutine("ShowPercent");
        StartCoroutine("ShowCoins");

    }

    //Show Each Percent
    IEnumerator ShowPercent()
    {
        // Animates the percent text from 100% down toward the score. Below 40 it steps down by 5
        // every 0.18 s, which lands exactly because scores come in multiples of 5; for example, 30
        // takes 14 steps, about 2.5 s. From 40 to 99 it steps by 1: every 0.02 s for 40 to 59,
        // 0.04 s for 60 to 79 and 0.11 s for 80 to 99.
        percentText.text = "100%";

        if (percentSimilar == 0)
        {
            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
        }


        if (percentSimilar > 0)
        {
            int aux = 0;
            int runningAux = 1;

            if (percentSimilar > 0 && percentSimilar < 40)
            {
                aux = 100;
                runningAux = 5;

                while (aux > percentSimilar)
                {
                    aux = aux - runningAux;
                    percentText.text = aux.ToString() + "%";
                    yield return new WaitForSeconds(0.18f);
                }

            }
            else if (percentSimilar >= 40 && percentSimilar < 60)
            {
                aux = 100;
                runningAux = 1;

                while (aux > percentSimilar)
                {
                    aux = aux - runningAux;
                    percentText.text = aux.ToString() + "%";
                    yield return new WaitForSeconds(0.02f);
                }

            }
            else if (percentSimilar >= 60 && percentSimilar < 80)
            {
                aux = 100;
                runningAux = 1;

                while (aux > percentSimilar)
                {
                    aux = aux - runningAux;
                    percentText.text = aux.ToString() + "%";
                    yield return new WaitForSeconds(0.04f);
                }

            }
            else if (percentSimilar >= 80 && percentSimilar < 100)
            {
                aux = 100;
                runningAux = 1;

                while (aux > percentSimilar)
                {
                    aux = aux - runningAux;
                    percentText.text = aux.ToString() + "%";
                    yield return new WaitForSeconds(0.11f);
                }
            }
            else if (percentSimilar >= 100)
            {
                // At 100 or more it counts up from 0 by 2. While the count is below 40 it shows
                // 100 minus the count, from 98% down to 62%, and from 40 on it shows the count
                // itself, up to the score.
                aux = 0;
                runningAux = 2;
                while (aux < percentSimilar)
                {
                    aux = aux + runningAux;
                    int temp = 0;

                    if(aux < 40)
                    {
                        temp = 100 - aux;
                        percentText.text = temp.ToString() + "%";
                    } 
                    else
                    {
                        percentText.text = aux.ToString() + "%";
                    }
                    
                    yield return new WaitForSeconds(0.05f);
                }
            }
            else
            {
                aux = 0;
                int tempScore = 0;

                tempScore = percentSimilar;
                tempScore = tempScore - 60;

                while (aux < 60)
                {
                    aux++;
                    percentText.text = aux.ToString() + "%";
                    yield return new WaitForSeconds(0.01f);
                }
            }

        }
        else
        {
            // A score of zero counts down from 100 by 5 every 0.1 s, then hides both percentage
            // images and leaves 0%.
            int aux = 100;
            int runningAux = 5;

            while (aux > 0)
            {
                aux = aux - runningAux;
                percentText.text = aux.ToString() + "%";
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.1f);

            percentageGrayImage.enabled = false;
            percentageImage.enabled = false;
            percentText.text = "0%";


        }
    }


    /// <summary>
    /// Coin count shown by ShowCoins. It starts at -1, so FixedUpdate's check against goldCoins,
    /// which is 0 before any round, does not fire until a round has been scored and counted.
    /// </summary>
    int auxCoins = -1;
    //Show Each Coins
    IEnumerator ShowCoins()
    {
        // After 1 s, counts the coin text up by 1 per step with a tick sound until it equals
        // goldCoins: every 0.04 s below 80 coins and every 0.03 s from 80 to 100. For example, 76
        // coins takes 76 steps, about 3 s. With no coins it sets 0 at once. Reaching the total is
        // what FixedUpdate waits for before scheduling an ad, and the done button appears 0.1 s
        // later.
        coinsText.text = "0";
        yield return new WaitForSeconds(1.0f);

        if (goldCoins > 0)
        {
            int runningAux = 1;

            if (goldCoins < 20)
            {
                auxCoins = 0;
                while (auxCoins < goldCoins)
                {
                    auxCoins = auxCoins + runningAux;
                    coinsText.text = auxCoins.ToString();
                    GetComponent<AudioSource>().PlayOneShot(audioCountScore);
                    yield return new WaitForSeconds(0.04f);
                }

            }
            else if (goldCoins < 40)
            {
                auxCoins = 0;
                while (auxCoins < goldCoins)
                {
                    auxCoins = auxCoins + runningAux;
                    coinsText.text = auxCoins.ToString();
                    GetComponent<AudioSource>().PlayOneShot(audioCountScore);
                    yield return new WaitForSeconds(0.04f);
                }

            }
            else if (goldCoins < 60)
            {
                auxCoins = 0;
                while (auxCoins < goldCoins)
                {
                    auxCoins = auxCoins + runningAux;
                    coinsText.text = auxCoins.ToString();
                    GetComponent<AudioSource>().PlayOneShot(audioCountScore);
                    yield return new WaitForSeconds(0.04f);
                }
            }
            else if (goldCoins < 80)
            {
                auxCoins = 0;
                while (auxCoins < goldCoins)
                {
                    auxCoins = auxCoins + runningAux;
                    coinsText.text = auxCoins.ToString();
                    GetComponent<AudioSource>().PlayOneShot(audioCountScore);
                    yield return new WaitForSeconds(0.04f);
                }
            }
            else if (goldCoins < 101)
            {
                auxCoins = 0;
                while (auxCoins < goldCoins)
                {
                    auxCoins = auxCoins + runningAux;
                    coinsText.text = auxCoins.ToString();
                    GetComponent<AudioSource>().PlayOneShot(audioCountScore);
                    yield return new WaitForSeconds(0.03f);
                }
            }
            else
            {
                auxCoins = 0;
                while (auxCoins < goldCoins)
                {
                    auxCoins = auxCoins + runningAux;
                    coinsText.text = auxCoins.ToString();
                    GetComponent<AudioSource>().PlayOneShot(audioCountScore);
                    yield return new WaitForSeconds(0.02f);
                }
            }
        }
        else
        {
            coinsText.text = "0";
            auxCoins = 0;
        }

        yield return new WaitForSeconds(0.1f);
        doneButton.SetActive(true);

    }


    //Win Cofirm Next Level
    void LevelComplete()
    {
        // Called 2 s after the level 4 final show starts; it only tries an interstitial.
        ShowInterstitialAd();

    }


    //Advertising
    bool readyToShowFullAds = true;
    /// <summary>
    /// readyToShowFullAds lets FixedUpdate schedule this once; nothing here sets it back to true,
    /// so it resets only when the scene loads again. After the delay, an interstitial is tried when
    /// the draw from 1 to 4 comes out as 2, a one-in-four chance.
    /// </summary>
    IEnumerator ShowFullAdsNow(float times)
    {
        yield return new WaitForSeconds(times);

        int rTim = Random.Range(1, 5);
        if (rTim == 2)
        {
            ShowInterstitialAd();
        }
    }

    //--------------------------------------------------------------------------------

    //BackToScene from Button
    public void BackToScene(int sceneNo)
    {
        //Buttom Girl Selection
        if (sceneNo == 1)
        {
            // Returns to girl selection inside the same scene. Only sceneNo 1 is handled; other
            // values do nothing.
            girlSelectionScene.SetActive(true);
            gamePlayScene.SetActive(false);

            // The round is left without a scene reload: its clock stops and starts again from
            // 120 s in the next round, which NextToScene may now open.
            CancelInvoke("CountDown");
            timeOut = 120;
            IsClickNext = false;
        }
    }

    //Back To Home Scene
    public void BackToHomeScene()
    {
        // Loads the scene named HomeScene in place of this one. That scene must be in the build's
        // scene list for the load to succeed.
        SceneManager.LoadScene("HomeScene");
    }

#endregion

#region Animation_And_Effects
    //_________________________________________________________________________________

    //Click Costomer Frame
    public void clickCustomerFrame()
    {

        // Toggles the customer frame between big and small. It fires the trigger that matches the
        // current state and flips bigCustomerFrameState.
        if (bigCustomerFrameState)
        {
            bigCustomerFrameAnimator.SetTrigger("isRotateToSmall");
            bigCustomerFrameState = false;
        }
        else
        {
            bigCustomerFrameAnimator.SetTrigger("isRotateToBig");
            bigCustomerFrameState = true;
        }

    }


    /// <summary>
    /// Endless blink loop for the player's model, about 12.3 s per cycle plus frame time. It reads
    /// currentEye at each switch, so a newly picked eye takes effect at the next change, and the
    /// closed sprite always has the same index as the open one.
    /// </summary>
    IEnumerator EyeWinking()
    {
        while (true)
        {
            yield return new WaitForSeconds(3f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyeClose[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(4f);
            eyeImage.sprite = eyeClose[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(0.2f);
            eyeImage.sprite = eyeClose[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(3f);
            eyeImage.sprite = eyeClose[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(0.2f);
            eyeImage.sprite = eyeClose[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(0.2f);
            eyeImage.sprite = eyeClose[currentEye];
            yield return new WaitForSeconds(0.1f);
            eyeImage.sprite = eyesOpen[currentEye];
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// The same blinking for the customer, with a shorter cycle of about 10.6 s that uses
    /// _CustomerEyeNo for both the open and closed sprites.
    /// </summary>
    IEnumerator CustomerEyeWinking()
    {
        while (true)
        {
            yield return new WaitForSeconds(3f);
            _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];
            yield return new WaitForSeconds(0.1f);
            _CustomerEyeImage.sprite = eyeClose[_CustomerEyeNo];
            yield return new WaitForSeconds(0.1f);
            _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];
            yield return new WaitForSeconds(4f);
            _CustomerEyeImage.sprite = eyeClose[_CustomerEyeNo];
            yield return new WaitForSeconds(0.1f);
            _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];
            yield return new WaitForSeconds(0.2f);
            _CustomerEyeImage.sprite = eyeClose[_CustomerEyeNo];
            yield return new WaitForSeconds(0.1f);
            _CustomerEyeImage.sprite = eyesOpen[_CustomerEyeNo];
            yield return new WaitForSeconds(3f);
        }
    }
#endregion

}
