/*
 * Turns the race's barricade count into a star rating, where fewer barricades give more stars.
 */
using UnityEngine;

public class Rule_Barricade : Rules {

	public float _oneStar_destory_count = 30f;
	public float _twoStar_destory_count = 20f;
	public float _threeStar_destory_count = 10f;    

	public Rule_Barricade(){}
	
	public override void Count()
	{
		float barricade_ = _raceCount.BarricadeCount;
		// Thresholds are checked from strictest up with strict less-than: 15 barricades fail the
		// 10 test and pass 20, giving 2 stars; 30 or more gives 0.
		if( barricade_ < _threeStar_destory_count ){
			_starLevel = 3;
		} else if( barricade_ < _twoStar_destory_count ){
			_starLevel = 2;
		} else if( barricade_ < _oneStar_destory_count ){
			_starLevel = 1;
		} else {   
			_starLevel = 0;
		}

	}


}
