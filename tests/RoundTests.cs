/*
 * Plays full rounds from the selection screen. NextToScene 2 starts a round, picker taps change
 * the player's model, and NextToScene 3 ends it, after which the compare or final popup shows the
 * score and pays coins. StartRound repeats rounds until the customer wears the wanted kind of
 * clothes, and Dress presses pickers until parts match or differ. The scoring tests therefore
 * depend on randomDressOrSingle and on the customer's sprites. Time advances through
 * PlayerLoop.Run, and payouts are read back from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play
{
    [Fact]
    public void ARoundOpensAfterADelayWithAResetModelACustomerOfTheLevelAndTheClock()
    {
        // The round opens between 1.5 and 3.05 s after the tap, counted as frames times FrameTime.
        // The model is reset to body girls_0 with open eyes and shows only shirt, pants and hair.
        // The customer wears level 1 hair and necklace, and a dress instead of a shirt only when
        // randomDressOrSingle is 1. The compare panel's target shoes share the customer's sprite.
        OpenSelection();
        Tap("NextToScene", "2");
        int frames = 0;
        for (; !Game.gamePlayScene.activeSelf && frames < 200; frames++) PlayerLoop.Frame();
        Assert.InRange(frames * PlayerLoop.FrameTime, 1.5f, 3.05f);
        Assert.False(Game.girlSelectionScene.activeSelf);

        Assert.Equal(("girls_0", "eyesOpen_0"), (Game.bodyImage.sprite.name, Game.eyeImage.sprite.name));
        Assert.True(Game.shirtImage.enabled && Game.pantsImage.enabled && Game.hairImage.enabled);
        Assert.False(Game.dressImage.enabled || Game.shoesImage.enabled || Game.bagsImage.enabled || Game.necklaceImage.enabled);
        Assert.StartsWith("hairLevel1_", Game._CustomerHairImage.sprite.name);
        Assert.StartsWith("necklaceLevel1_", Game._CustomerNecklaceImage.sprite.name);
        Assert.Equal(Game.randomDressOrSingle == 1, Game._CustomerDressImage.enabled && !Game._CustomerShirtImage.enabled);
        Assert.Same(Game._CustomerShoesImage.sprite, Game._CompareTargetShoesImage.sprite);
        Assert.True(Game.customerMissionFrame.activeSelf && Game.clockObj.activeSelf);

        // The clock reads 02:00 after one second and 01:59 after two. Only at that point has the
        // big customer frame been told to shrink. By 2.5 s the item scroll bar has slid from 1 to
        // 0 or below.
        var frame = Game.bigCustomerFrame.GetComponent<Animator>().parameters;
        PlayerLoop.Run(1);
        Assert.Equal(("02:00", 1f), (Game.clockText.text, Game.itemsScrollBar.value));
        Assert.False(frame.ContainsKey("isRotateToSmall"));
        PlayerLoop.Run(1);
        Assert.Equal("01:59", Game.clockText.text);
        Assert.True(frame["isRotateToSmall"]);
        PlayerLoop.Run(0.5f);
        Assert.True(Game.itemsScrollBar.value <= 0);

        // Both the player's and the customer's eyes must blink within 50 frames. The customer's
        // closed sprite name comes from the target's open one, so eyesOpen_2 would become
        // eyeClose_2.
        var blinks = new HashSet<string> { "eyeClose_0", Game._CompareTargetEyeImage.sprite.name.Replace("eyesOpen", "eyeClose") };
        var seen = new HashSet<string>();
        for (int i = 0; i < 50; i++, PlayerLoop.Frame()) seen.UnionWith(new[] { Game.eyeImage.sprite.name, Game._CustomerEyeImage.sprite.name });
        Assert.Superset(blinks, seen);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void PickersStepBackwardThroughTheLevelsItemsWrapAndMirrorIntoTheComparePanel(int level)
    {
        // Level N is chosen by unlocking model N, which the menu then takes as the current level
        // for StartRound.
        if (level > 1) PlayerPrefs.SetInt("UnlockModel" + level, 1);
        StartRound();
        foreach (var (picker, part, items) in new[]
                 {
                     ("SelectEyes", "Eye", "eyesOpen"), ("SelectDresses", "Dress", "dressesLevel"), ("SelectShirt", "Shirt", "shirtsLevel"),
                     ("SelectPants", "Pants", "pantsLevel"), ("SelectShoes", "Shoes", "shoesLevel"), ("SelectHair", "Hair", "hairLevel"),
                     ("SelectBags", "Bags", "bagsLevel"), ("SelectNecklace", "Necklace", "necklaceLevel"),
                 })
        {
            // Each press steps one sprite backward and wraps: press p shows index len - 1 - (p -
            // 1) % len, so with 4 sprites presses 1 to 5 show 3, 2, 1, 0, 3. Eye sprites come from
            // one array for every level, while the other parts use their level's array. The
            // compare panel mirrors each choice.
            var sprites = Field<Sprite[]>(Game, part == "Eye" ? items : items + level);
            var mine = Field<Image>(Game, part.ToLower() + "Image");
            var compare = Field<Image>(Game, "_CompareCurrent" + part + "Image");
            for (int press = 1; press <= sprites.Length + 1; press++)
            {
                Tap(picker);
                Assert.Same(sprites[sprites.Length - 1 - (press - 1) % sprites.Length], mine.sprite);
                Assert.Same(mine.sprite, compare.sprite);
                Assert.True(mine.enabled && compare.enabled);
            }
            // Picking a dress hides shirt and pants on both the model and the compare panel, and
            // picking a shirt hides the dress.
            if (part == "Dress") Assert.False(Game.shirtImage.enabled || Game.pantsImage.enabled || Game._CompareCurrentShirtImage.enabled);
            if (part == "Shirt") Assert.False(Game.dressImage.enabled || Game._CompareCurrentDressImage.enabled);
        }
    }

    [Fact]
    public void FinishingAMatchedRoundScoresAHundredPercentPaysAHundredCoinsAndStopsTheClock()
    {
        // Matching every part, eyes included, scores 100%. The 100 coins are saved as soon as the
        // round ends, raising 40 to 140, and both animators get is100Percent. The Done button and
        // the percent and coin labels reach their final state only after six seconds, and the
        // clock no longer moves.
        PlayerPrefs.SetInt("GoldCoins", 40);
        StartRound();
        Dress("clothes", "Hair", "Shoes", "Bags", "Necklace", "Eye");
        Tap("NextToScene", "3");
        Assert.True(Game.comparePopup.activeSelf);
        Assert.Equal(140, Saved("GoldCoins"));
        Assert.True(Game.percentAnimator.parameters["is100Percent"] && Game.lightAnimator.parameters["is100Percent"]);
        Assert.False(Game.doneButton.activeSelf);

        PlayerLoop.Run(6);
        Assert.Equal(("100%", "100"), (Game.percentText.text, Game.coinsText.text));
        Assert.True(Game.doneButton.activeSelf);
        var clock = Game.clockText.text;
        PlayerLoop.Run(2);
        Assert.Equal(clock, Game.clockText.text);
    }

    /// <summary>
    /// Each row lists the parts made to match, the customer kind it needs (1 dress, 2 separates, 0
    /// either), the percent, the coins paid and the trigger. The rows imply these weights: clothes
    /// 30 (shirt alone 15), hair 20, shoes 20 and eyes 10, with bags and necklace making up the
    /// last 20. Coins follow tiers rather than the percent: 70% pays 76 coins and fires
    /// is60Percent, while 10% and 15% both pay 10.
    /// </summary>
    [Theory]
    [InlineData("", 0, 0, 0, "is0Percent")]
    [InlineData("Eye", 0, 10, 10, "is20Percent")]
    [InlineData("Shirt", 2, 15, 10, "is20Percent")]
    [InlineData("Hair", 0, 20, 20, "is20Percent")]
    [InlineData("Hair Eye", 0, 30, 35, "is20Percent")]
    [InlineData("clothes Eye", 1, 40, 45, "is40Percent")]
    [InlineData("clothes Hair", 2, 50, 55, "is50Percent")]
    [InlineData("clothes Hair Eye", 0, 60, 65, "is60Percent")]
    [InlineData("clothes Hair Shoes", 0, 70, 76, "is60Percent")]
    [InlineData("clothes Hair Shoes Eye", 0, 80, 85, "is80Percent")]
    public void TheScoreAddsTheMatchingPartsAndPaysCoinsByTier(string parts, int dressOrSingle, int percent, int coins, string trigger)
    {
        // PlayerPrefs start empty, so Saved equals the payout. The percentage images show only
        // above 0%, and a 0% round leaves dress, bags, shoes and necklace hidden in the compare
        // panel.
        StartRound(dressOrSingle);
        Dress(parts.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
        Tap("NextToScene", "3");
        Assert.Equal(coins, Saved("GoldCoins"));
        Assert.True(Game.percentAnimator.parameters[trigger]);

        PlayerLoop.Run(6);
        Assert.Equal((percent + "%", coins.ToString()), (Game.percentText.text, Game.coinsText.text));
        Assert.Equal(percent > 0, Game.percentageImage.enabled && Game.percentageGrayImage.enabled);
        if (percent == 0)
            Assert.False(Game._CompareCurrentDressImage.enabled || Game._CompareCurrentBagsImage.enabled ||
                         Game._CompareCurrentShoesImage.enabled || Game._CompareCurrentNecklaceImage.enabled);
    }

    [Fact]
    public void TimeRunningOutAtZeroEndsTheRoundTheSameWay()
    {
        // At 120.5 s the clock reads 00:01 with no popup. One second later it reaches 00:00, its
        // animator stops and the compare popup opens as if the player had finished, with the coin
        // label matching the saved coins.
        StartRound();
        PlayerLoop.Run(120.5f);
        Assert.Equal("00:01", Game.clockText.text);
        Assert.False(Game.comparePopup.activeSelf);

        PlayerLoop.Run(1);
        Assert.Equal("00:00", Game.clockText.text);
        Assert.False(Game.clockAnimator.enabled);
        Assert.True(Game.comparePopup.activeSelf);
        PlayerLoop.Run(6);
        Assert.Equal(Saved("GoldCoins").ToString(), Game.coinsText.text);
        Assert.True(Game.doneButton.activeSelf);
    }

    [Fact]
    public void LevelFourShowsTheFinalModelInThePlayersOutfitCountsItsScoreAndShowsAnInterstitial()
    {
        // At level 4 the mission frame and clock are hidden and the clock text reads 99:99.
        // Finishing opens the final popup instead of compare. The model's dress and shoes are
        // copied onto the final model, the unpicked bags and necklace stay hidden, and the eyes
        // are eyesOpen_3. An interstitial comes between 1.9 and 2.1 s after finishing, and the
        // target and score each come from a fixed set of values.
        PlayerPrefs.SetInt("UnlockModel4", 1);
        StartRound();
        Assert.False(Game.customerMissionFrame.activeSelf || Game.clockObj.activeSelf);
        Assert.Equal("99:99", Game.clockText.text);

        Tap("SelectDresses");
        Tap("SelectShoes");
        Tap("NextToScene", "3");
        Assert.True(Game.finalScenePopup.activeSelf);
        Assert.False(Game.comparePopup.activeSelf);
        Assert.Same(Game.dressImage.sprite, Game._finalDressImage.sprite);
        Assert.True(Game._finalDressImage.enabled && !Game._finalShirtImage.enabled && !Game._finalPantsImage.enabled);
        Assert.Same(Game.shoesImage.sprite, Game._finalShoesImage.sprite);
        Assert.False(Game._finalBagsImage.enabled || Game._finalNecklaceImage.enabled);
        Assert.Equal("eyesOpen_3", Game._finalEyeImage.sprite.name);
        Assert.Contains(Game.yourTargetText.text, new[] { "250,000", "300,000", "350,000", "400,000" });

        Assert.Equal(0, Interstitials(() => PlayerLoop.Run(1.9f)));
        Assert.Equal(1, Interstitials(() => PlayerLoop.Run(0.2f)));
        PlayerLoop.Run(8);
        Assert.Contains(Game.yourScoreText.text, new[] { "300,000", "350,000", "400,000", "450,000", "470,000", "500,000", "550,000", "600,000", "900,000" });
    }

    [Fact]
    public void TheCustomerFrameTogglesOnClick()
    {
        // The first tap tells the frame to shrink, and the same tap two seconds later tells it to
        // grow.
        StartRound();
        var frame = Game.bigCustomerFrame.GetComponent<Animator>().parameters;
        Tap("clickCustomerFrame");
        Assert.True(frame.ContainsKey("isRotateToSmall") && !frame.ContainsKey("isRotateToBig"));
        PlayerLoop.Run(2);
        Tap("clickCustomerFrame");
        Assert.True(frame.ContainsKey("isRotateToBig"));
    }

    [Fact]
    public void BackToSelectionStopsTheRoundsClockAndANewRoundOpensWithAFullOne()
    {
        // Leaving after 30 s must stop the clock: 100 more seconds pass with no time-out popup,
        // and the next round starts again from 02:00.
        StartRound();
        PlayerLoop.Run(30);
        Tap("BackToScene", "1");
        PlayerLoop.Run(100);
        Assert.False(Game.comparePopup.activeSelf);

        Tap("NextToScene", "2");
        for (int frames = 0; frames < 200 && !Game.gamePlayScene.activeSelf; frames++) PlayerLoop.Frame();
        Assert.True(Game.gamePlayScene.activeSelf);
        PlayerLoop.Run(1);
        Assert.Equal("02:00", Game.clockText.text);
        PlayerLoop.Run(1);
        Assert.Equal("01:59", Game.clockText.text);
    }

    [Fact]
    public void NavigationReturnsToSelectionReplaysByReloadingAndGoesHome()
    {
        // NextToScene 4 followed by BackToScene 1 returns to selection within the same scene.
        // NextToScene 1 reloads GirlSelectionScene, which creates a new controller and counts a
        // second opening after StartRound's first. BackToHomeScene loads HomeScene after one
        // frame.
        StartRound();
        Tap("NextToScene", "4");
        Tap("BackToScene", "1");
        Assert.True(Game.girlSelectionScene.activeSelf);
        Assert.False(Game.gamePlayScene.activeSelf);

        var played = Game;
        Tap("NextToScene", "1");
        PlayerLoop.Frame();
        Assert.NotSame(played, Game);
        Assert.Equal("GirlSelectionScene", SceneManager.GetActiveScene().name);
        Assert.True(Game.mainMenuScene.activeSelf && !Game.gamePlayScene.activeSelf);
        Assert.Equal(2, Saved("OpenGameTimes"));

        Tap("BackToHomeScene");
        PlayerLoop.Frame();
        Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
    }
}
