/*
 * Plain record of one finished racer's driver, car and completion seconds.
 */
using UnityEngine;

public class ClosingRankingData {
	
	public string _driverName;
	public string _carName;
	public float _compeleteTime;
}
