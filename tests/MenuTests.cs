/*
 * Drives the home and model-selection menus through the player loop, then checks what they save in
 * PlayerPrefs and what they show on screen. Each test starts from empty PlayerPrefs and seeds only
 * the keys it needs. It then opens a scene with PlayerLoop.Open, advances frames or seconds, and
 * taps buttons by name. Coins, hearts, unlocked models, opening counts and the heart countdown are
 * read back through Saved and through named Text objects, so every test depends on both the stored
 * key names and the object names it looks up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstLaunchGrantsCoinsAndHeartsOnce()
    {
        // The first launch stores 100 coins and 5 hearts. A second open, after coins are set to 7,
        // keeps 7 coins and 5 hearts, so the grant does not overwrite existing values.
        PlayerLoop.Open("HomeScene");
        Assert.Equal((100, 5), (Saved("GoldCoins"), Saved("HeartTotal")));

        PlayerPrefs.SetInt("GoldCoins", 7);
        PlayerLoop.Open("HomeScene");
        Assert.Equal((7, 5), (Saved("GoldCoins"), Saved("HeartTotal")));
    }

    [Fact]
    public void PlayOnTheHomeScreenShowsLoadingAndOpensModelSelection()
    {
        PlayerLoop.Open("HomeScene");
        Assert.Null(GameObject.Find("loadingScene"));

        // The loadingScene object is absent before the tap and present right after it; one frame
        // later the active scene is GirlSelectionScene.
        Tap("GotoGamePlayScene");
        Assert.NotNull(GameObject.Find("loadingScene"));
        PlayerLoop.Frame();
        Assert.Equal("GirlSelectionScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OpeningTheMenuShowsCoinsAndTheHighestUnlockedModelAndCountsTheOpening()
    {
        // With only UnlockModel3 set, the menu takes model 3 as the highest unlocked model. It
        // shows 3 as the current level, saves CurrentModelNo 3 and shows only model 3's play
        // button. It still shows the unlock buttons of models 2 and 4, because UnlockModel2 is
        // never set. This open is counted as 1 in OpenGameTimes.
        PlayerPrefs.SetInt("GoldCoins", 250);
        PlayerPrefs.SetInt("UnlockModel3", 1);
        PlayerLoop.Open("GirlSelectionScene");

        Assert.True(Game.mainMenuScene.activeSelf);
        Assert.False(Game.girlSelectionScene.activeSelf);
        Assert.Equal("250", Game.currentCoinText.text);
        Assert.Equal(3, Game.currentLevel);
        Assert.Equal(3, Saved("CurrentModelNo"));
        Assert.Equal(new[] { false, false, true, false }, new[] { Game.playNow_Model1, Game.playNow_Model2, Game.playNow_Model3, Game.playNow_Model4 }.Select(o => o.activeSelf));
        Assert.Equal(new[] { true, false, true }, new[] { Game.unlock_Model2, Game.unlock_Model3, Game.unlock_Model4 }.Select(o => o.activeSelf));
        Assert.Equal(1, Saved("OpenGameTimes"));
    }

    [Fact]
    public void RatingOpensTheStoreAddsFiveHundredCoinsAndClosesTheDialog()
    {
        PlayerPrefs.SetInt("GoldCoins", 100);
        // Seeding OpenGameTimes at 1 makes this the second opening, so the rate dialog is up after
        // one second.
        PlayerPrefs.SetInt("OpenGameTimes", 1);
        PlayerLoop.Open("GirlSelectionScene");
        PlayerLoop.Run(1);
        Assert.True(Game.rateScenePopup.activeSelf);

        // Rating prints the store address to the console and saves 500 more coins at once, raising
        // 100 to 600. The dialog closes a second later while the coin label still reads 100, and
        // the label shows 600 only three seconds after that.
        Assert.Contains("market://details?id=com.example.fashiongame", Printed(() => Tap("RateNow")));
        Assert.Equal(600, Saved("GoldCoins"));
        PlayerLoop.Run(1);
        Assert.False(Game.rateScenePopup.activeSelf);
        Assert.Equal("100", Game.currentCoinText.text);
        PlayerLoop.Run(3);
        Assert.Equal("600", Game.currentCoinText.text);

        // Once the dialog is closed, nothing answers RateNow, so a second rating adds no coins.
        Assert.False(Host.Tap("RateNow"));
        Assert.Equal(600, Saved("GoldCoins"));
    }

    [Fact]
    public void TheRateDialogAsksOnTheSecondFourthSixthTenthAndTwelfthOpeningUntilRated()
    {
        var asked = new List<int>();
        // Thirteen openings from empty PlayerPrefs each get one second to show the dialog; it
        // appears on openings 2, 4, 6, 10 and 12 only.
        for (int opening = 1; opening <= 13; opening++)
        {
            PlayerLoop.Open("GirlSelectionScene");
            PlayerLoop.Run(1);
            if (Game.rateScenePopup.activeSelf) asked.Add(opening);
        }
        Assert.Equal(new[] { 2, 4, 6, 10, 12 }, asked);

        // With RateAlready set, the dialog stays hidden even on what is again the second opening.
        PlayerPrefs.SetInt("RateAlready", 1);
        PlayerPrefs.SetInt("OpenGameTimes", 1);
        PlayerLoop.Open("GirlSelectionScene");
        PlayerLoop.Run(1);
        Assert.False(Game.rateScenePopup.activeSelf);
    }

    [Fact]
    public void HeartsCountDownEachSecondAndRefillEveryFiveMinutesAcrossSceneLoads()
    {
        // The countdown reads 04:59 at open and 04:58 two seconds later. After 100 seconds in all,
        // a fresh load shows 03:19, so the remaining time carries across loads instead of
        // restarting at five minutes. 199 more seconds leave HeartTotal at 0; the next second adds
        // one heart and restarts the clock at 05:00.
        PlayerLoop.Open("GirlSelectionScene");
        Assert.Equal("04:59", HeartText("heartCountDownText"));
        PlayerLoop.Run(2);
        Assert.Equal("04:58", HeartText("heartCountDownText"));
        PlayerLoop.Run(98);

        PlayerLoop.Open("GirlSelectionScene");
        Assert.Equal("03:19", HeartText("heartCountDownText"));
        PlayerLoop.Run(199);
        Assert.Equal(0, Saved("HeartTotal"));
        PlayerLoop.Run(1);
        Assert.Equal(1, Saved("HeartTotal"));
        Assert.Equal(("1", "05:00"), (HeartText("heartAmountText"), HeartText("heartCountDownText")));
    }

    [Fact]
    public void TheHeartClockShowsHoursFromAnHourUp()
    {
        // lastminute 3725 seconds is 1 h 2 min 5 s, so the clock switches to the hh:mm:ss form and
        // reads 01:02:05.
        PlayerPrefs.SetInt("lastminute", 3725);
        PlayerLoop.Open("GirlSelectionScene");
        Assert.Equal("01:02:05", HeartText("heartCountDownText"));
    }

    [Fact]
    public void ModelSelectionOpensOnceTheInterstitialHasLoadedThenShowsOneAndTheModelsBlink()
    {
        PlayerLoop.Open("GirlSelectionScene");
        // The tap hides the main menu and shows the loading panel. One frame later the selection
        // screen and reception background are up with no interstitial yet. None appears by 0.45 s,
        // and exactly one appears during the next 1.1 s.
        Tap("girlsSelectionMenu");
        Assert.Equal((false, true, false), (Game.mainMenuScene.activeSelf, Game.loadingScene.activeSelf, Game.girlSelectionScene.activeSelf));

        Assert.Equal(0, Interstitials(PlayerLoop.Frame));
        Assert.True(Game.girlSelectionScene.activeSelf);
        Assert.True(Game.receptionBG.activeSelf);
        Assert.Equal(0, Interstitials(() => PlayerLoop.Run(0.45f)));
        Assert.Equal(1, Interstitials(() => PlayerLoop.Run(1.1f)));

        // Over 400 frames, model 2's eye sprite must take both its open and its closed frame at
        // least once.
        var eye = GameObject.Find("model2").GetComponent<ModelController>().eyeImage;
        var seen = new HashSet<string>();
        for (int frame = 0; frame < 400; frame++, PlayerLoop.Frame()) seen.Add(eye.sprite.name);
        Assert.Superset(new HashSet<string> { "eyesOpen_1", "eyeClose_1" }, seen);
    }

    [Fact]
    public void ModelSelectionOpensAfterFiveSecondsWhenNoInterstitialLoads()
    {
        // noFill keeps the ad client from loading an interstitial. The loading panel then stays up
        // through 4.9 s and gives way to selection by 5.1 s. The finally block clears the static
        // flag so that later tests get ads again.
        AndroidAdMob.Client.noFill = true;
        try
        {
            PlayerLoop.Open("GirlSelectionScene");
            Tap("girlsSelectionMenu");
            PlayerLoop.Run(4.9f);
            Assert.True(Game.loadingScene.activeSelf && !Game.girlSelectionScene.activeSelf);
            PlayerLoop.Run(0.2f);
            Assert.True(Game.girlSelectionScene.activeSelf);
        }
        finally { AndroidAdMob.Client.noFill = false; }
    }

    [Fact]
    public void UnlockingAModelSpendsCoinsAndHeartsAndMakesItCurrent()
    {
        // Model 2 costs 150 coins and 3 hearts. With exactly 150 coins both tick icons show, the
        // unlock button is visible and no note appears. Unlocking leaves 0 coins and 2 hearts,
        // saves UnlockModel2, makes 2 the current level and swaps model 1's play button for model
        // 2's.
        PlayerPrefs.SetInt("GoldCoins", 150);
        PlayerPrefs.SetInt("HeartTotal", 5);
        OpenSelection();
        var dialog = OpenUnlockDialog("unlock_Model2");
        Assert.Equal("Unlock Model 2", dialog.headerText.text);
        Assert.Equal("Cost: 150 Coins\nHeart: 3 Hearts", dialog.detailText.text);
        Assert.True(dialog.buttonUnlock.activeSelf && dialog.costIconTrue.activeSelf && dialog.heartIconTrue.activeSelf);
        Assert.False(dialog.messageText.enabled);

        Tap("UnlockModelNow");
        Assert.Equal((0, 2, 1), (Saved("GoldCoins"), Saved("HeartTotal"), Saved("UnlockModel2")));
        Assert.Equal("0", Game.currentCoinText.text);
        Assert.Equal(2, Game.currentLevel);
        Assert.True(Game.playNow_Model2.activeSelf);
        Assert.False(Game.playNow_Model1.activeSelf || Game.unlock_Model2.activeSelf || Game.iconUnlock_Model2.activeSelf);

        // After close, GameObject.Find no longer returns the dialog.
        Tap("close");
        Assert.Null(GameObject.Find("unlockDialog"));
    }

    [Theory]
    [InlineData(499, 10, false, true, "Note: You don't have\nenough coins!")]
    [InlineData(500, 9, true, false, "Note: You don't have\nenough hearts!")]
    [InlineData(499, 9, false, false, "Note: You don't have\nenough coins & hearts!")]
    public void TheUnlockDialogCrossesWhatIsShortAndHidesItsButton(int coins, int hearts, bool coinsEnough, bool heartsEnough, string message)
    {
        // The rows bracket model 3's price: 499 coins fall short where 500 suffice, and 9 hearts
        // fall short where 10 suffice. Each short resource shows its cross icon, the unlock button
        // stays hidden and the note names what is missing. Since nothing answers UnlockModelNow,
        // coins, hearts and UnlockModel3 stay unchanged.
        PlayerPrefs.SetInt("GoldCoins", coins);
        PlayerPrefs.SetInt("HeartTotal", hearts);
        OpenSelection();
        var dialog = OpenUnlockDialog("unlock_Model3");

        Assert.False(dialog.buttonUnlock.activeSelf);
        Assert.Equal((coinsEnough, !coinsEnough), (dialog.costIconTrue.activeSelf, dialog.costIconFalse.activeSelf));
        Assert.Equal((heartsEnough, !heartsEnough), (dialog.heartIconTrue.activeSelf, dialog.heartIconFalse.activeSelf));
        Assert.True(dialog.messageText.enabled);
        Assert.Equal(message, dialog.messageText.text);

        Assert.False(Host.Tap("UnlockModelNow"));
        Assert.Equal((coins, hearts, 0), (Saved("GoldCoins"), Saved("HeartTotal"), Saved("UnlockModel3")));
    }

    /// <summary>
    /// Taps the named unlock button and waits one frame before looking up the dialog that the tap
    /// opens.
    /// </summary>
    static UnlockModelController OpenUnlockDialog(string button)
    {
        Tap(button);
        PlayerLoop.Frame();
        return GameObject.Find("unlockDialog").GetComponent<UnlockModelController>();
    }

    /// <summary>
    /// Reads the text of an active UI object found by name; if no such object exists, the
    /// GetComponent call on null throws.
    /// </summary>
    static string HeartText(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
