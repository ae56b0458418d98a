using UnityEngine;

/// <summary>
/// Loads the road ahead of the player while the game runs: a row every 20 units out to 150 ahead,
/// each with a computer car or a gold coin in one random lane.
/// </summary>
public class LoadScene : MonoBehaviour {

    public CarContainer carContainer;
    public GameObject gold;

    private float nextRowZ;

    void Start() {
        nextRowZ = GameManger.getCurCar.transform.position.z + 60;
    }

    void Update() {
        if (GameDate.gameStatus != GameStatus.Gaming) {
            return;
        }
        while (nextRowZ < GameManger.getCurCar.transform.position.z + 150) {
            int lane = Random.Range(0, 3);
            if (GameDate.InProbability(GameDate.loadCarPro)) {
                LoadCar(lane, nextRowZ);
            }
            else if (GameDate.InProbability(GameDate.loadGoldPro)) {
                GameObject coin = (GameObject)Instantiate(gold);
                coin.transform.position = new Vector3(lane * 4 - 4, 0, nextRowZ);
                coin.SetActive(true);
            }
            nextRowZ += 20;
        }
    }

    /// <summary>
    /// Places a copy of a random computer car of the garage in lane 0, 1 or 2 (x = -4, 0, 4) at z,
    /// switched on and started.
    /// </summary>
    public Car LoadCar(int lane, float z) {
        Car car = (Car)Instantiate(carContainer.GetRandomEnemyCar());
        car.transform.position = new Vector3(lane * 4 - 4, 0, z);
        car.gameObject.SetActive(true);
        car.SetTrackNumber(lane);
        car.Init();
        return car;
    }

    /// <summary>
    /// Whether another car is in this car's lane (x within 2) ahead of it by no more than dis.
    /// </summary>
    public static bool InCarDir(Car car, float dis) {
        foreach (Car other in FindObjectsOfType<Car>()) {
            float z = other.transform.position.z - car.transform.position.z;
            if (other != car && Mathf.Abs(other.transform.position.x - car.transform.position.x) < 2 && z > 0 && z <= dis) {
                return true;
            }
        }
        return false;
    }
}
