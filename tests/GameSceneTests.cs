/*
 * Runs the Game scene through whole frames and checks countdown, steering, speed, N2O, hits,
 * traffic, coins, pause, effects, sound, lighting and camera. The tests share the engine's
 * statics, such as Input, Time, GameDate, PlayerPrefs and the AudionManger kept across loads, so
 * each builds a fresh scene first. Gaming hands over a scene already past its countdown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the Game scene does, built as the example host builds it and run through frames.
/// </summary>
public class GameSceneTests {

    /// <summary>
    /// Runs count frames of length seconds each; at timeScale 1, Frames(10, 0.1f) is one second of
    /// game time.
    /// </summary>
    static void Frames(int count, float length) {
        for (int i = 0; i < count; i++) {
            Application.RunFrame(length);
        }
    }

    /// <summary>
    /// A new Game scene through its countdown, with no tilt and no sound left playing.
    /// </summary>
    static Scenes Gaming() {
        Input.acceleration = Vector3.zero;
        // AudionManger's object survives scene loads, so sounds from earlier tests could still be
        // playing; stopping them lets Playing and Play with only see this test's sounds.
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>()) {
            source.Stop();
        }
        Scenes scene = Scenes.BuildGame(EnvironmentType.day);
        // Four one-second frames run the countdown from 4 to 0; in the fourth, GameManger.Update
        // sets Gaming and, in the same call, already adds a tenth of the tank.
        Frames(4, 1);
        return scene;
    }

    static bool Playing(string clip) {
        return Object.FindObjectsOfType<AudioSource>().Any(source => source.isPlaying && source.clip != null && source.clip.name == clip);
    }

    [Fact]
    public void CountdownFallsEachSecondFromFourThenTheRunStarts() {
        // Set to GameOver first, so WaitStart below can only come from the build.
        GameDate.gameStatus = GameStatus.GameOver;
        Scenes.BuildGame(EnvironmentType.day);
        Assert.Equal(GameStatus.WaitStart, GameDate.gameStatus);
        // GameManger lowers the count once per accumulated second: three 1 s frames give 4 − 3 =
        // 1.
        Frames(3, 1);
        Assert.Equal(1, GameDate.countdown);
        Assert.Equal(GameStatus.WaitStart, GameDate.gameStatus);
        Frames(1, 1);
        Assert.Equal(0, GameDate.countdown);
        Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
    }

    [Fact]
    public void TiltSteersTheDrivingCarAndPlaysTheShiftSound() {
        Car car = Gaming().player;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Frames(10, 0.1f);
        Assert.Equal(10, car.getMoveSpeed, 2);
        // Each frame moves less than 1, and each counts as 1.
        Assert.Equal(10, GameDate.gameDistance);
        Assert.True(car.transform.position.x > 0);
        Assert.True(car.transform.localEulerAngles.y > 0);
        // With only set, Play returns a Shift sound still playing, when there is one, instead of
        // starting another, so the assertion below watches the sound the tilt started.
        AudionObject shift = AudionManger.inter.Play("Shift", false, true);
        Input.acceleration = Vector3.zero;
        Frames(1, 0.1f);
        Assert.False(shift.audioSource.isPlaying);
    }

    [Fact]
    public void SteeringStopsAtTheOuterLimitAndTheEditorSteersWithKeys() {
        Car car = Gaming().player;
        Application.platform = RuntimePlatform.WindowsEditor;
        // The tilt points left, yet the car ends at +5 below, so on the editor platform the held D
        // key does the steering.
        Input.heldKeys.Add(KeyCode.D);
        Input.acceleration = new Vector3(-1, 0, 0);
        Frames(50, 0.1f);
        // Past the limit the car is set back onto it, and every other frame steps out again.
        float x = car.transform.position.x;
        Frames(1, 0.1f);
        Input.heldKeys.Clear();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.Equal(GameSetting.maxShiftDir, System.Math.Min(x, car.transform.position.x));
    }

    [Fact]
    public void ThrottleDoublesTheTargetSpeedWhileHeld() {
        Car car = Gaming().player;
        car.Throttle(true);
        Frames(80, 0.1f);
        // Ranges, not exact values, since the speed approaches its target over the frames: near 60
        // after 8 s held, near 30 four seconds after letting go.
        Assert.InRange(car.getMoveSpeed, 58.9f, 60.1f);
        car.Throttle(false);
        Frames(40, 0.1f);
        Assert.InRange(car.getMoveSpeed, 28.9f, 30.1f);
    }

    [Fact]
    public void BrakesStopTheCarFourTimesFasterEndBoostAndBlinkBothLights() {
        Scenes scene = Gaming();
        Car car = scene.player;
        CarEffects effects = car.GetComponent<CarEffects>();
        Frames(20, 0.1f);
        car.N2O = car.getMaxN2O;
        car.UseN2O(true);
        // Braking ends the boost and empties the tank at once, before any frame runs.
        car.Brakes(true);
        Assert.True(Playing("Brakes"));
        Assert.False(car.isUseN2O);
        Assert.Equal(0, car.N2O);
        Frames(2, 0.1f);
        Assert.Equal(12, car.getMoveSpeed, 2);
        for (int i = 0; i < 4; i++) {
            bool lit = effects.left_Light.activeSelf;
            Frames(1, 0.15f);
            Assert.NotEqual(lit, effects.left_Light.activeSelf);
            Assert.Equal(effects.left_Light.activeSelf, effects.right_Light.activeSelf);
        }
        Assert.Equal(0, car.getMoveSpeed);
        // A computer car has no brake lights; braking it keeps its frames running.
        Car enemy = scene.loadScene.LoadCar(1, 300);
        enemy.Brakes(true);
        Frames(2, 0.15f);
        Assert.True(enemy.isBrakes);
    }

    [Fact]
    public void N2OBoostNeedsAFullTankDoublesSpeedAndEndsWhenEmpty() {
        Car car = Gaming().player;
        // The tank gains a tenth of its maximum per second while not boosting, so these five
        // seconds add half a tank and the boost is still refused.
        Frames(50, 0.1f);
        car.UseN2O(true);
        Assert.False(car.isUseN2O);
        // Another 5.5 s would add more than half a tank again, yet the tank stops at its maximum.
        Frames(55, 0.1f);
        Assert.Equal(car.getMaxN2O, car.N2O);
        car.UseN2O(true);
        Frames(1, 0.1f);
        Assert.True(Playing("UseN2O"));
        Assert.Equal(2, GameDate.speedMultiple);
        // A boost drains a fifth of the maximum per second: the frame above and these fifty take
        // 51 × 0.1 × 1/5 = 1.02 tanks, just over a full one, so the boost has ended.
        Frames(50, 0.1f);
        Assert.False(car.isUseN2O);
        Assert.Equal(1, GameDate.speedMultiple);
    }

    [Fact]
    public void EnemyHitEndsTheRunSavesGoldAndShakesTheCamera() {
        Scenes scene = Gaming();
        PlayerDate.playerGold = 3;
        scene.player.N2O = 40;
        // SendMessage calls OnTriggerEnter on every component of the player that has one, as
        // physics would on contact.
        scene.player.gameObject.SendMessage("OnTriggerEnter", scene.enemyCar.GetComponent<Collider>());
        Assert.Equal(GameStatus.GameOver, GameDate.gameStatus);
        Assert.Equal(3, PlayerPrefs.GetInt("playerGold"));
        Assert.True(Playing("CarHit"));
        Assert.True(scene.camera.GetComponent<Animation>().isPlaying);
        Assert.Equal(0, scene.player.N2O);
    }

    [Fact]
    public void InvincibleCarKnocksTheHitCarAwayAndCountsIt() {
        Scenes scene = Gaming();
        scene.player.Invincible();
        Collider hit = scene.enemyCar.GetComponent<Collider>();
        scene.player.gameObject.SendMessage("OnTriggerEnter", hit);
        Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
        Assert.Equal(1, GameDate.hitCarNumber);
        Assert.False(hit.isTrigger);
        Assert.True(hit.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(100, hit.GetComponent<Rigidbody>().force.z);
        Assert.False(scene.camera.GetComponent<Animation>().isPlaying);
        // Here the camera shakes only on a trigger tagged MainCamera, not on the car hit.
        GameObject cameraTrigger = new GameObject("CameraTrigger");
        cameraTrigger.tag = "MainCamera";
        scene.player.gameObject.SendMessage("OnTriggerEnter", cameraTrigger.AddComponent<Collider>());
        Assert.True(scene.camera.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void TrafficCarDrivesCrawlsBehindAnotherStopsWhenHitAndSidestepsAfterGameOver() {
        // Built without running the countdown: only six 0.1 s frames follow, 0.6 s in all, so
        // status stays WaitStart, LoadScene adds no rows and the only traffic is what is placed
        // here.
        Scenes scene = Scenes.BuildGame(EnvironmentType.day);
        Car car = scene.loadScene.LoadCar(1, 100);
        Assert.InRange(car.moveSpeed, 5, 24);
        Assert.Equal((int)car.moveSpeed, car.moveSpeed);
        car.moveSpeed = 10;
        Frames(1, 0.1f);
        float z = car.transform.position.z;
        Frames(1, 0.1f);
        // At speed 10, one 0.1 s frame moves it 10 × 0.1 = 1.
        Assert.Equal(z + car.moveSpeed * 0.1f, car.transform.position.z, 3);
        scene.loadScene.LoadCar(1, z + 20);
        z = car.transform.position.z;
        Frames(1, 0.1f);
        // With a car now 20 ahead in its lane, it moves only 0.5 in a 0.1 s frame, a crawl of 5.
        Assert.Equal(z + 0.5f, car.transform.position.z, 3);
        car.gameObject.SendMessage("OnTriggerEnter", scene.player.GetComponent<Collider>());
        z = car.transform.position.z;
        Frames(1, 0.1f);
        Assert.Equal(z, car.transform.position.z);

        Car behind = scene.loadScene.LoadCar(1, -10);
        GameDate.gameStatus = GameStatus.GameOver;
        Frames(2, 0.1f);
        Assert.True(behind.transform.position.x > 0);
    }

    [Fact]
    public void TrafficCarDecidesOnceInside80ToChangeOneLaneTowardThePlayer() {
        Scenes scene = Scenes.BuildGame(EnvironmentType.day);
        Car far = scene.loadScene.LoadCar(0, 90);
        Car[] near = Enumerable.Range(0, 20).Select(i => scene.loadScene.LoadCar(0, 60)).ToArray();
        foreach (Car car in near) {
            car.moveSpeed = 5;
        }
        Frames(1, 0.1f);
        Assert.Equal(0, far.shiftNumber);
        Car[] deciders = near.Where(car => car.shiftNumber == 1).ToArray();
        // Each car decides at random, so this range allows any mix but all or none of the twenty.
        Assert.InRange(deciders.Length, 1, 19);
        // Between 40 and 80 ahead nobody steers; closer, those that decided arrive in the middle lane.
        Frames(10, 0.1f);
        Assert.All(near, car => Assert.Equal(-4, car.transform.position.x));
        // With the player at z = 40, the cars at about 65 are some 25 ahead, close enough to
        // steer.
        scene.player.transform.position = new Vector3(0, 0, 40);
        Frames(20, 0.1f);
        Assert.All(deciders, car => Assert.InRange(car.transform.position.x, 0, 1));
        Assert.All(near.Except(deciders), car => Assert.Equal(-4, car.transform.position.x));

        GameSetting.aiShiftOff = true;
        Car[] off = Enumerable.Range(0, 20).Select(i => scene.loadScene.LoadCar(0, 20)).ToArray();
        Frames(1, 0.1f);
        GameSetting.aiShiftOff = false;
        Assert.All(off, car => Assert.Equal(0, car.shiftNumber));
    }

    [Fact]
    public void RoadAheadGetsTrafficCarsOrCoinsInLanesOnlyWhileGaming() {
        Scenes.BuildGame(EnvironmentType.day);
        GameDate.loadCarPro = 1;
        // The LoadScene object was built before the manager's, so in the fourth frame its Update
        // sees WaitStart and returns before the manager starts the run; only the player's car is
        // found, the computer-car template being switched off.
        Frames(4, 1);
        Assert.Single(Object.FindObjectsOfType<Car>());
        Frames(1, 1);
        Car[] traffic = Object.FindObjectsOfType<Car>().Where(car => car.carType == CarType.GeneralAI).ToArray();
        // With the player near z = 0, rows start at 60 and come every 20 below 150: 60, 80, 100,
        // 120, 140, five rows, each a car since loadCarPro is 1.
        Assert.Equal(5, traffic.Length);
        Assert.All(traffic, car => Assert.Contains(car.transform.position.x, new float[] { -4, 0, 4 }));
        Assert.All(traffic, car => Assert.InRange(car.moveSpeed, 5, 24));
        GameDate.loadCarPro = 0;
        GameDate.loadGoldPro = 1;
        Frames(10, 1);
        GameDate.loadCarPro = 0.5f;
        GameDate.loadGoldPro = 0.4f;
        Props[] coins = Object.FindObjectsOfType<Props>();
        Assert.NotEmpty(coins);
        Assert.All(coins, coin => Assert.Contains(coin.transform.position.x, new float[] { -4, 0, 4 }));
    }

    [Fact]
    public void CoinPickedUpByThePlayerAddsGoldAndDisappears() {
        Scenes scene = Gaming();
        // The copy keeps the template's switched-off state, so it is switched on here, which wakes
        // it.
        GameObject coin = (GameObject)Object.Instantiate(scene.gold);
        coin.SetActive(true);
        int gold = PlayerDate.playerGold;
        scene.player.gameObject.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
        Assert.Equal(gold + 1, PlayerDate.playerGold);
        Assert.False(coin.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndTheCarsUntilResumed() {
        Car car = Gaming().player;
        GameDate.gamePuash = true;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        // RunFrame scales deltaTime by timeScale as it stood when the frame began, so a timeScale
        // changed during a frame takes effect from the next one.
        Frames(1, 1);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Playing("Shift"));
        GameDate.gamePuash = false;
        Frames(1, 1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(car.transform.position.z > 0);
    }

    [Fact]
    public void CarEffectsShowWhileTheirStateHoldsAndTurnLightsBlink() {
        Scenes scene = Scenes.BuildGame(EnvironmentType.day);
        CarEffects effects = scene.player.GetComponent<CarEffects>();
        Assert.False(effects.lightObj.activeSelf);
        // One 1 s frame leaves the countdown running, so the travel effect is off; four more end
        // it and start the run.
        Frames(1, 1);
        Assert.False(effects.travelObj.activeSelf);
        Frames(4, 1);
        Assert.True(effects.travelObj.activeSelf);
        Assert.False(effects.accelObj.activeSelf);
        Props.isMagnet = true;
        scene.player.invincible = true;
        scene.player.N2O = scene.player.getMaxN2O;
        scene.player.UseN2O(true);
        scene.player.shiftNumber = 1;
        Frames(2, 0.15f);
        Assert.True(effects.magnetObj.activeSelf);
        Assert.True(effects.invincibleObj.activeSelf);
        Assert.True(effects.accelObj.activeSelf);
        bool lit = effects.right_Light.activeSelf;
        Frames(1, 0.15f);
        Assert.NotEqual(lit, effects.right_Light.activeSelf);
        Assert.False(effects.left_Light.activeSelf);
    }

    [Fact]
    public void EngineSoundStartsWithTheRunFollowsSpeedAndStopsAtTheEnd() {
        CarSound sound = Gaming().player.GetComponent<CarSound>();
        Frames(1, 0.1f);
        Assert.True(sound.car_start.isPlaying);
        Assert.False(sound.car_Deful.isPlaying);
        Frames(10, 0.1f);
        Assert.True(sound.car_Deful.isPlaying);
        // About a second into the run the speed is still low, so the acceleration sound is quiet
        // and the engine pitch below 1.
        Assert.True(sound.car_Accelerate.volume < 0.2f);
        Assert.True(sound.car_Deful.pitch < 1);
        GameManger.GameOver();
        Frames(1, 0.1f);
        Assert.False(sound.car_start.isPlaying || sound.car_Deful.isPlaying || sound.car_Accelerate.isPlaying);
    }

    [Fact]
    public void DayAndNightSetFogSkyAndLights() {
        Scenes day = Scenes.BuildGame(EnvironmentType.day);
        Assert.False(RenderSettings.fog);
        Assert.Same(day.environment.daySkyBox, RenderSettings.skybox);
        Assert.True(day.environment.sun.gameObject.activeSelf);
        Assert.Equal(0.5f, day.environment.ambientSun.intensity);
        // Building the night scene unloads the day one, and RenderSettings are statics, so they
        // now show the night build.
        Scenes night = Scenes.BuildGame(EnvironmentType.night);
        Assert.True(RenderSettings.fog);
        Assert.Same(night.environment.nightSkyBox, RenderSettings.skybox);
        Assert.False(night.environment.sun.gameObject.activeSelf);
        Assert.Equal(1, night.environment.ambientSun.intensity);
    }

    [Fact]
    public void CameraWidensWithTheBoost() {
        Scenes scene = Gaming();
        scene.player.N2O = scene.player.getMaxN2O;
        scene.player.UseN2O(true);
        // Twenty 0.1 s frames are 2 s of a boost that lasts 5 s from a full tank, so it is still
        // on; the view has widened from 60 to between 77 and 78.
        Frames(20, 0.1f);
        Assert.InRange(scene.camera.fieldOfView, 77, 78);
    }
}
