using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The example host, doing the engine's and the player's part: it builds the Init scene, then the
/// Game scene, and runs frames of 1/30 s, feeding tilt, buttons and the trigger contacts that
/// physics would send. Run with the argument "night" to drive at night.
/// </summary>
public class Program {

    const float frame = 1 / 30f;

    public static void Main(string[] args) {
        Console.WriteLine("== Init scene");
        Scenes.BuildInit();
        Application.RunFrame(frame);
        Console.WriteLine("loaded level: " + Application.loadedLevelName + ", gold: " + PlayerDate.playerGold);

        EnvironmentType environmentType = args.Length > 0 && args[0] == "night" ? EnvironmentType.night : EnvironmentType.day;
        Console.WriteLine("== Game scene, " + environmentType);
        Scenes scene = Scenes.BuildGame(environmentType);
        Car player = scene.player;
        HashSet<GameObject> met = new HashSet<GameObject>();
        float playing = 0;
        bool askedFull = false;

        for (int i = 1; i <= 1800 && GameDate.gameStatus != GameStatus.GameOver; i++) {
            if (GameDate.gameStatus == GameStatus.Gaming) {
                playing += frame;
                // Tilt right, left, left, right: 0.4 s out of every 1.5 s, weaving over the lanes.
                int phase = (int)(playing / 1.5f) % 4;
                float tilt = playing % 1.5f < 0.4f ? 0.6f : 0;
                Input.acceleration = new Vector3(phase == 0 || phase == 3 ? tilt : -tilt, 0, 0);
                if (Step(playing, 2)) {
                    Console.WriteLine("throttle held");
                    player.Throttle(true);
                }
                if (Step(playing, 8)) {
                    Console.WriteLine("throttle let go");
                    player.Throttle(false);
                }
                // As a power-up would, the car starts invincible and loses it after 16 s.
                if (Step(playing, frame)) {
                    player.Invincible();
                }
                if (Step(playing, 16)) {
                    Console.WriteLine("invincibility over");
                    player.invincible = false;
                }
                // N2O is asked for once at 3 s, before the tank is full, and once when it is full.
                bool full = player.N2O >= player.getMaxN2O;
                if (Step(playing, 3) || (full && !askedFull)) {
                    askedFull = full;
                    player.UseN2O(true);
                    Console.WriteLine("N2O asked at " + player.N2O.ToString("0") + " of " + player.getMaxN2O + ": " + (player.isUseN2O ? "granted" : "refused"));
                }
            }
            Application.RunFrame(frame);
            Touch(player, met);
            if (i % 30 == 0) {
                Console.WriteLine(string.Format("{0,3} s  {1,-9} countdown {2}  speed {3,5:0.0} x{4}  distance {5,5}  N2O {6,3:0}  gold {7}  fov {8:0.0}",
                    i / 30, GameDate.gameStatus, GameDate.countdown, player.getMoveSpeed, GameDate.speedMultiple,
                    GameDate.gameDistance, player.N2O, PlayerDate.playerGold, scene.camera.fieldOfView));
            }
        }

        int goldGained = PlayerDate.playerGold - GameDate.gameStartGold;
        Console.WriteLine("== " + GameDate.gameStatus + ": distance " + GameDate.gameDistance + " + gold " + goldGained + " x 100 + hits " + GameDate.hitCarNumber + " x 200");
        Console.WriteLine("score " + GameDate.NormalizedDigital(GameDate.gameScore));
    }

    /// <summary>
    /// True in the one frame in which the playing time passes at.
    /// </summary>
    static bool Step(float playing, float at) {
        return playing >= at && playing - frame < at;
    }

    /// <summary>
    /// The physics' part: the player's trigger meets a car (once each) or a coin.
    /// </summary>
    static void Touch(Car player, HashSet<GameObject> met) {
        Vector3 pos = player.transform.position;
        foreach (Car car in UnityEngine.Object.FindObjectsOfType<Car>()) {
            Vector3 dir = car.transform.position - pos;
            if (car != player && Mathf.Abs(dir.x) < 2 && Mathf.Abs(dir.z) < 4 && met.Add(car.gameObject)) {
                Console.WriteLine("hit " + car.name + " in lane x " + car.transform.position.x.ToString("0.0"));
                player.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
                car.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            }
        }
        foreach (Props coin in UnityEngine.Object.FindObjectsOfType<Props>()) {
            Vector3 dir = coin.transform.position - pos;
            if (Mathf.Abs(dir.x) < 2 && Mathf.Abs(dir.z) < 3) {
                Console.WriteLine("coin picked up");
                player.gameObject.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
            }
        }
    }
}
