/*
 * Turns the longest drift distance recorded in RaceCount into a star rating, where longer drifts
 * give more stars.
 */
using UnityEngine;

public class Rule_Drift : Rules {

	public float _oneStar_drift_distance = 50f;
	public float _twoStar_drift_distance = 60f;
	public float _threeStar_drift_distance = 80f;

    public Rule_Drift(){}
	
	public override void Count()
	{
        
		float drift_ = _raceCount.GetDriftMaxDistance();		
        
            // Checked from the highest threshold down with strict greater-than: 70 beats 60 but
            // not 80 and gives 2 stars, exactly 80 also gives 2, and 50 or less gives 0.
            if (drift_ > _threeStar_drift_distance)
            {
                _starLevel = 3;                
            }
            else if (drift_ > _twoStar_drift_distance)
            {
                _starLevel = 2;                
            }
            else if (drift_ > _oneStar_drift_distance)
            {
                _starLevel = 1;                

            }
            else
            {
                _starLevel = 0;
            }
        
	}


}
