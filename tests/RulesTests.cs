/*
 * Tests for the game's rules: saved gold restored on load, the score formula, digit grouping,
 * random chance, car purchases, garage lookups, English texts, and the ad and cross-promotion
 * calls. Each test sets shared static fields, drives the code, then asserts on those fields or on
 * console output. Output captures that output, which is how GUI drawing and Android SDK calls are
 * observed. Tests that switch to Android set the platform back to LinuxPlayer afterwards, so later
 * tests run off Android.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The Unity stand-in is static state shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests {

    /// <summary>
    /// Runs the action with Console.Out swapped for a StringWriter, then restores the previous
    /// writer and returns everything written meanwhile.
    /// </summary>
    static string Output(Action action) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void LoadingScreenBringsBackSavedGoldGoesToStartAndDrawsLoading() {
        PlayerDate.playerGold = 7;
        PlayerDate.Save();
        // Gold is cleared after saving, so the assertion can only see 7 if loading on startup
        // restores it.
        PlayerDate.playerGold = 0;
        string output = Output(() => {
            Scenes.BuildInit();
            // A single 0.1-second frame is enough to reach the Start level and draw the loading
            // box.
            Application.RunFrame(0.1f);
        });
        Assert.Equal(7, PlayerDate.playerGold);
        Assert.Equal("Start", Application.loadedLevelName);
        Assert.Contains("GUI.Box (0, 540, 1920, 540): Loading...", output);
    }

    [Fact]
    public void ScoreIsDistancePlusGoldGainedAndHits() {
        PlayerDate.playerGold = 5;
        GameDate.Init();
        GameDate.gameDistance = 1234;
        GameDate.hitCarNumber = 2;
        new GameObject("Gold").AddComponent<Props>().Initiate();
        // The Gold prop adds one gold above the 5 held at Init, so the score is 1234 + 1 × 100 + 2
        // × 200 = 1734.
        Assert.Equal(1234 + 1 * 100 + 2 * 200, GameDate.gameScore);
    }

    [Fact]
    public void DigitsAreGroupedByThreeWithNoLeadingComma() {
        Assert.Equal("123", GameDate.NormalizedDigital(123));
        // Commas go in every three digits from the right, so 1234 gives "1,234" and 123 gets none.
        Assert.Equal("1,234", GameDate.NormalizedDigital(1234));
        Assert.Equal("123,456", GameDate.NormalizedDigital(123456));
        Assert.Equal("1,234,567", GameDate.NormalizedDigital(1234567));
    }

    [Fact]
    public void ProbabilityOneAlwaysPassesAndZeroAlmostNever() {
        bool[] one = new bool[200];
        bool[] zero = new bool[200];
        for (int i = 0; i < 200; i++) {
            one[i] = GameDate.InProbability(1);
            zero[i] = GameDate.InProbability(0);
        }
        Assert.All(one, Assert.True);
        // Probability zero only has to fail at least once in 200 draws, not every time.
        Assert.Contains(false, zero);
    }

    [Fact]
    public void BuyingACarSpendsGoldAndALaterInitFindsItPurchased() {
        Car car = Scenes.BuildGame(EnvironmentType.day).player;
        PlayerDate.playerGold = 500;
        car.price = 300;
        car.ToBuy();
        Assert.Equal(200, PlayerDate.playerGold);
        // Reloading must still give 200, which shows ToBuy saved the spent gold, and a fresh game
        // build then reports the car as purchased.
        PlayerDate.Load();
        Assert.Equal(200, PlayerDate.playerGold);
        Assert.True(Scenes.BuildGame(EnvironmentType.day).player.purchased);
    }

    [Fact]
    public void GarageGroupsCarsByTypeOnceAndAnswersNullWhenEmptyOrOutOfRange() {
        CarContainer garage = new GameObject("Garage").AddComponent<CarContainer>();
        Car player = new GameObject("Player").AddComponent<Car>();
        Car enemy = new GameObject("Enemy").AddComponent<Car>();
        enemy.carType = CarType.GeneralAI;
        Assert.Null(garage.GetCarList(CarType.Player));
        garage.AddCar(player);
        // Adding the same car twice still counts as one player car.
        garage.AddCar(player);
        garage.AddCar(enemy);
        Assert.Equal(1, garage.PlayerCarCount);
        Assert.Same(player, garage.GetPlayerCar(0));
        // Index 1 is past the only player car, so null comes back instead of an exception.
        Assert.Null(garage.GetPlayerCar(1));
        Assert.Same(enemy, garage.GetRandomEnemyCar());
    }

    [Fact]
    public void TextsAreEnglishAndAnUnknownKeyFallsBackToItsName() {
        Assert.Equal("Start Game", GameLanguage.GetText(Languages.startGame));
        Assert.Equal("Games Store", GameLanguage.GetText(Languages.store_GameStore));
        Assert.Equal("New Record", GameLanguage.GetText(Languages.newRecord));
        Assert.Equal("99", GameLanguage.GetText((Languages)99));
    }

    [Fact]
    public void AdManagerIsKeptAcrossLoadsHasNoBannerAndShowsTheSdkFullAdOnAndroid() {
        ADManger ads = ADManger.inter;
        Application.LoadLevel("Game");
        Assert.Same(ads, ADManger.inter);
        Assert.Contains(ads, UnityEngine.Object.FindObjectsOfType<ADManger>());
        Assert.Equal(0, ADManger.ADHight);
        Application.platform = RuntimePlatform.Android;
        string output = Output(ADManger.ShowInterstitial);
        // The platform is reset straight after the call so later tests are not on Android.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.Contains("com.unity3d.player.cross.s.full", output);
    }

    [Fact]
    public void CrossPromotionCallsTheSdkOnlyOnAndroidAndPopsOnce() {
        string off = Output(() => {
            ZyManager.InitZYCrossPromotion();
            ZyManager.RequestExitCP();
            ZyManager.CallAppExit();
        });
        // Off Android, none of these calls write anything.
        Assert.Equal("", off);
        Application.platform = RuntimePlatform.Android;
        string on = Output(() => {
            ZyManager.InitZYCrossPromotion();
            ZyManager.ShowPopWindow();
            ZyManager.ShowPopWindow();
            ZyManager.RequestExitCP();
            ZyManager.CallAppExit();
        });
        Application.platform = RuntimePlatform.LinuxPlayer;
        string sdk = "com.unity3d.player.cross.s.";
        // The (?s) flag lets .* cross line breaks, so this checks the four setup calls appear in
        // this order.
        Assert.Matches("(?s)" + sdk + "setCurrentContext.*" + sdk + "setDefaultBannerAdId.*" + sdk + "init.*" + sdk + "requestNewPopWindow", on);
        // Two ShowPopWindow calls must produce exactly one promote line.
        Assert.Single(on.Split('\n'), line => line.EndsWith(sdk + "promote"));
        Assert.Contains(sdk + "requestExitCP", on);
        Assert.Contains(sdk + "exit", on);
        Assert.Equal(ZyManager.ADSourceType.Admob, ZyManager.GetConfigADSourceType());
    }
}
