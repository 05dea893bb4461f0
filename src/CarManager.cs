using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The garage's cars, the first one unlocked, and the one shown now. Ids are the cars' places in
/// the list and in GameContext.playShare.
/// </summary>
public class CarManager
{
    static CarManager instance;

    public static CarManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CarManager();
            }
            return instance;
        }
    }

    public List<Car> carList = new List<Car>
    {
        new Car(0, "Rookie", 0, 150, 10, 5, 4),
        new Car(1, "Sprinter", 2000, 160, 12, 6, 5),
        new Car(2, "Cruiser", 5000, 150, 16, 6, 5),
        new Car(3, "Thunder", 10000, 160, 16, 6, 5),
    };

    public Car currentCar;

    public Color currentColor;

    CarManager()
    {
        currentCar = carList[0];
        currentColor = currentCar.color;
    }

    public Car GetNextCar()
    {
        currentCar = carList[(currentCar.id + 1) % carList.Count];
        return currentCar;
    }

    public Car GetPreCar()
    {
        currentCar = carList[(currentCar.id + carList.Count - 1) % carList.Count];
        return currentCar;
    }
}
