using PreviewLabs;
using UnityEngine;

/// <summary>
/// A car of the garage. Its lock, upgrade levels (0 to 4) and colour are kept in the save under its
/// name; each level adds a step to the stat, and GameData gives the cost of the next one.
/// </summary>
public class Car
{
    public int id;
    public string name;
    public int price;
    public Color color;

    int maxSpeed;
    int brake;
    int fuel;
    int acc;

    public Car(int id, string name, int price, int maxSpeed, int brake, int fuel, int acc)
    {
        this.id = id;
        this.name = name;
        this.price = price;
        this.maxSpeed = maxSpeed;
        this.brake = brake;
        this.fuel = fuel;
        this.acc = acc;
        color = PlayerPrefs.GetColor(name, Color.white);
    }

    public bool Locked { get { return PlayerPrefs.GetInt(name + "Locked", id == 0 ? 0 : 1) == 1; } set { PlayerPrefs.SetInt(name + "Locked", value ? 1 : 0); } }

    public int SpeedLevel { get { return PlayerPrefs.GetInt(name + "SpeedLevel", 0); } set { PlayerPrefs.SetInt(name + "SpeedLevel", value); } }

    public int BrakeLevel { get { return PlayerPrefs.GetInt(name + "BrakeLevel", 0); } set { PlayerPrefs.SetInt(name + "BrakeLevel", value); } }

    public int FuelLevel { get { return PlayerPrefs.GetInt(name + "FuelLevel", 0); } set { PlayerPrefs.SetInt(name + "FuelLevel", value); } }

    public int AccLevel { get { return PlayerPrefs.GetInt(name + "AccLevel", 0); } set { PlayerPrefs.SetInt(name + "AccLevel", value); } }

    public int CurrentMaxSpeed { get { return maxSpeed + SpeedLevel * 10; } }

    public int CurrentBrake { get { return brake + BrakeLevel; } }

    public int CurrentFuel { get { return fuel + FuelLevel; } }

    public int CurrentAcc { get { return acc + AccLevel; } }

    public int NextMaxSpeed { get { return CurrentMaxSpeed + 10; } }

    public int NextBrake { get { return CurrentBrake + 1; } }

    public int NextFuel { get { return CurrentFuel + 1; } }

    public int NextAcc { get { return CurrentAcc + 1; } }

    public int NextSpeedCoins { get { return GameData.maxspeed[SpeedLevel]; } }

    public int NextBrakeCoins { get { return GameData.brake[BrakeLevel]; } }

    public int NextFuelCoins { get { return GameData.fuel[FuelLevel]; } }

    public int NextAccCoins { get { return GameData.acc[AccLevel]; } }

    public bool SpeedMax { get { return SpeedLevel == 4; } }

    public bool BrakeMax { get { return BrakeLevel == 4; } }

    public bool FuelMax { get { return FuelLevel == 4; } }

    public bool AccMax { get { return AccLevel == 4; } }
}
