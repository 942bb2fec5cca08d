/// <summary>
/// A car's attributes from the car table: top speed, acceleration, nitro time and missile time.
/// </summary>
public class CarAttribute {

    public float _Maxjiasu;
    public float _jiasu;
    public float _DanqiTime;
    public float _DaodanTime;
}
