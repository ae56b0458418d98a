/*
 * Builds the Init and Game scenes by hand and returns in Scenes the objects the host and tests
 * reach for. LoadLevel, called here outside any message, drops every object not kept by
 * DontDestroyOnLoad at once, so each build starts from an empty scene. Order matters: the
 * manager's Awake calls GameDate.Init and curCar.Init, so the player must be filled first, and
 * LoadScene's Start, run in the first frame, asks the manager for that car. The computer car and
 * the coin are never switched on, so frames and FindObjectsOfType skip them.
 */
using UnityEngine;

/// <summary>
/// The host's part: what the editor's Init and Game scenes hold, built by hand. Each object is
/// built switched off, its fields set, then switched on, as a loading scene wakes it.
/// </summary>
public class Scenes {

    public Camera camera;
    public EnvironmentSetting environment;
    public Car player;
    public Car enemyCar;
    public GameObject gold;
    public CarContainer carContainer;
    public LoadScene loadScene;

    public static InitGame BuildInit() {
        Application.LoadLevel("Init");
        return new GameObject("InitGame").AddComponent<InitGame>();
    }

    /// <summary>
    /// Loads "Game" as the menu's Start Game does and builds it; environmentType is the menu's pick.
    /// The computer car and the coin are switched-off templates that LoadScene copies.
    /// </summary>
    public static Scenes BuildGame(EnvironmentType environmentType) {
        Scenes scene = new Scenes();
        // Set before the environment object wakes, since the day and night test finds fog and sky
        // already applied with no frame run.
        EnvironmentSetting.environmentType = environmentType;
        Application.LoadLevel("Game");

        GameObject cameraObj = Inactive("Main Camera", "MainCamera");
        scene.camera = cameraObj.AddComponent<Camera>();
        cameraObj.AddComponent<Animation>();
        cameraObj.AddComponent<GameCamera>();
        cameraObj.SetActive(true);

        GameObject environmentObj = Inactive("Environment", "Untagged");
        scene.environment = environmentObj.AddComponent<EnvironmentSetting>();
        scene.environment.daySkyBox = new Material();
        scene.environment.nightSkyBox = new Material();
        scene.environment.sun = new GameObject("Sun").AddComponent<Light>();
        scene.environment.ambientSun = new GameObject("AmbientSun").AddComponent<Light>();
        environmentObj.SetActive(true);

        scene.player = Car("PlayerCar", "Player", CarType.Player);
        CarEffects effects = scene.player.gameObject.AddComponent<CarEffects>();
        effects.left_Light = Inactive("LeftLight", "Untagged");
        effects.right_Light = Inactive("RightLight", "Untagged");
        CarSound sound = scene.player.gameObject.AddComponent<CarSound>();
        // These sources sit on objects never switched on, so FindObjectsOfType misses them, and
        // tests read them through the CarSound fields.
        sound.car_start = Inactive("car_start", "Untagged").AddComponent<AudioSource>();
        sound.car_Deful = Inactive("car_Deful", "Untagged").AddComponent<AudioSource>();
        sound.car_Accelerate = Inactive("car_Accelerate", "Untagged").AddComponent<AudioSource>();
        sound.car_Wind = Inactive("car_Wind", "Untagged").AddComponent<AudioSource>();
        // Switching on runs Awake on Rigidbody, Collider, Car, CarEffects and CarSound, in the
        // order they were added.
        scene.player.gameObject.SetActive(true);

        scene.enemyCar = Car("EnemyCar", "Enemy", CarType.GeneralAI);
        scene.enemyCar.gameObject.AddComponent<CarEffects>();
        // The invincibility test finds a knocked car with gravity on and its trigger off, the
        // reverse of how this template starts.
        scene.enemyCar.GetComponent<Rigidbody>().useGravity = false;
        scene.enemyCar.GetComponent<Collider>().isTrigger = true;

        scene.gold = Inactive("Gold", "Props");
        scene.gold.AddComponent<Collider>().isTrigger = true;
        scene.gold.AddComponent<Props>();

        GameObject containerObj = Inactive("CarContainer", "Untagged");
        scene.carContainer = containerObj.AddComponent<CarContainer>();
        // LoadScene.LoadCar copies whatever car this container's GetRandomEnemyCar returns.
        scene.carContainer.AddCar(scene.player);
        scene.carContainer.AddCar(scene.enemyCar);
        containerObj.SetActive(true);

        GameObject loadObj = Inactive("LoadScene", "Untagged");
        scene.loadScene = loadObj.AddComponent<LoadScene>();
        scene.loadScene.carContainer = scene.carContainer;
        scene.loadScene.gold = scene.gold;
        loadObj.SetActive(true);

        GameObject managerObj = Inactive("GameManger", "Untagged");
        managerObj.AddComponent<GameManger>().curCar = scene.player;
        managerObj.SetActive(true);
        return scene;
    }

    static GameObject Inactive(string name, string tag) {
        GameObject obj = new GameObject(name);
        // Switched off before any component is added, since AddComponent wakes a component at once
        // only on an active object.
        obj.SetActive(false);
        obj.tag = tag;
        return obj;
    }

    /// <summary>
    /// carType is set while the object is still off, so it is in place before the car wakes.
    /// </summary>
    static Car Car(string name, string tag, CarType carType) {
        GameObject obj = Inactive(name, tag);
        obj.AddComponent<Rigidbody>();
        obj.AddComponent<Collider>();
        Car car = obj.AddComponent<Car>();
        car.carType = carType;
        return car;
    }
}
