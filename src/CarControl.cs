using UnityEngine;

/// <summary>
/// While enabled, drives its car forward, speeding up by the car's acceleration to its top speed.
/// </summary>
public class CarControl : MonoBehaviour {

    private float _speed;

    void Update()
    {
        Car car_ = GetComponent<Car>();
        _speed = Mathf.Min(_speed + car_._acceleration * Time.deltaTime, car_._maxSpeed);
        transform.position = transform.position + transform.forward * (_speed * Time.deltaTime);
    }

    // After the finish the car is handed to a CarAI.
    public void ChangeToAI()
    {
        gameObject.AddComponent<CarAI>();
    }
}
