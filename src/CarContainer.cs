using UnityEngine;
using System.Collections.Generic;

public class CarContainer : MonoBehaviour {

    [HideInInspector]
    [SerializeField]
    private CarContainerList carList = new CarContainerList();

    /// <summary>
    /// 添加汽车到汽车库.
    /// </summary>
    /// <param name="car">Car.</param>
    public void AddCar(Car car) {
        // Cars are grouped by the enum name of their type, so renaming an enum member orphans the
        // serialized group.
        string carTypeName = car.carType.ToString();
        if (!carList.ContainsKey(carTypeName)) {
            carList.Add(carTypeName);
        }
        // A car already registered is only logged, never added twice.
        if (!carList.GetCarList(carTypeName).Contains(car)) {
            carList.GetCarList(carTypeName).Add(car);
        }
        else {
            Debug.Log("List Contains the "+car.name);
        }
    }

    /// <summary>
    /// 获取指定类型的汽车列表.
    /// </summary>
    /// <returns>The car list.</returns>
    /// <param name="type">Type.</param>
    public List<Car> GetCarList(CarType type) {
        string carTypeName = type.ToString();
        if (carList.ContainsKey(carTypeName)) {
            return carList.GetCarList(carTypeName);
        }
        // Callers get null for a type with no cars and must check for it.
        Debug.Log("No Find CarList!");
        return null;
    }

    /// <summary>
    /// 获取玩家汽车.
    /// </summary>
    /// <returns>The player car.</returns>
    public Car GetPlayerCar(int number) {
        List<Car> carList = GetCarList(CarType.Player);
        if (carList != null && number < carList.Count) {
            return carList[number];
        }
        return null;
    }

    public int PlayerCarCount {
        get {
            // No player car added yet counts as none, as GetCarList then returns null.
            List<Car> carList = GetCarList(CarType.Player);
            return carList != null ? carList.Count : 0;
        }
    }

    /// <summary>
    /// 获取随机敌人车辆.
    /// </summary>
    /// <returns>The random enemy car.</returns>
    public Car GetRandomEnemyCar() {
        List<Car> aiCarList = GetCarList(CarType.GeneralAI);
        // Random.Range with int bounds excludes the upper bound, so every index is valid; an empty
        // or missing AI list throws here.
        return aiCarList[Random.Range(0, aiCarList.Count)];
    }

}
