using UnityEngine;

/// <summary>
/// Records how far its car has driven; the race ranking goes by it.
/// </summary>
public class CarPathRecord : MonoBehaviour {

    public float _distance;
    private Vector3 _lastPosition;

    void Start()
    {
        _lastPosition = transform.position;
    }

    void Update()
    {
        _distance += Vector3.Distance(_lastPosition, transform.position);
        _lastPosition = transform.position;
    }
}
