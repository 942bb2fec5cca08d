/*
 * Rates every race three stars, whatever the race counts hold.
 */
using UnityEngine;

public class Rule_Gold : Rules {

	public Rule_Gold(){}
	
	public override void Count()
	{
		_starLevel = 3;
	}

}
