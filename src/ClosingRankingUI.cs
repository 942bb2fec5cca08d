/*
 * Fills up to five ranking rows, first with finished racers' records passed to Add, then with cars
 * from the race's current ranking, whose times show as blanks. Start must run before any Add,
 * because it creates the list that Add appends to. Children 1 to 5 of each row are read as labels
 * for driver, car, minutes, seconds and milliseconds.
 */
using UnityEngine;
using System.Collections;

public class ClosingRankingUI : MonoBehaviour {
	
	public Transform[] _rankings;
	/// <summary>
	/// Finished records in the order Add received them; Show displays them in that order without
	/// sorting.
	/// </summary>
	private ArrayList _rankingDatas;
	private int showRankingNumber;
	private void Start()
	{
		_rankingDatas = new ArrayList();
		showRankingNumber = 5;
	}
	public void Add(ClosingRankingData data_)
	{
		_rankingDatas.Add(data_);
	}
	
	public void Show()
	{
		int count = 0;
		for (; count < showRankingNumber && count < _rankingDatas.Count; count++)
		{
			ClosingRankingData racer = _rankingDatas[count] as ClosingRankingData;
			
			UILabel driverName = _rankings[count].GetChild(1).GetComponent<UILabel>();
			driverName.text = racer._driverName;
			
			UILabel carName = _rankings[count].GetChild(2).GetComponent<UILabel>();
			carName.text = racer._carName;
			
			UILabel time_minute = _rankings[count].GetChild(3).GetComponent<UILabel>();
			time_minute.text = ((int)(racer._compeleteTime/60)).ToString();
			UILabel time_second = _rankings[count].GetChild(4).GetComponent<UILabel>();
			time_second.text = ((int)(racer._compeleteTime%60)).ToString();
			UILabel time_millisecond = _rankings[count].GetChild(5).GetComponent<UILabel>();
			// For 125.25 seconds the labels read 2, 5 and 250, since 5.25 times 1000 is 5250, kept
			// modulo 1000.
			time_millisecond.text = ((int)((racer._compeleteTime%60)*1000) % 1000).ToString();
			
			_rankings[count].gameObject.SetActive(true);
		}
		
		ArrayList sortedRanking = new ArrayList();
		RaceCount.GetInstance().SortByRanking(sortedRanking);
		
		// Picks up at the row that count reached above and reads the sorted list at that same
		// index.
		for (; count < showRankingNumber && count < sortedRanking.Count; count++)
		{
			Transform trans = sortedRanking[count] as Transform;
			Car racer = trans.gameObject.GetComponent<Car>();
			UILabel driverName = _rankings[count].GetChild(1).GetComponent<UILabel>();
			driverName.text = racer._driverName;
			
			UILabel carName = _rankings[count].GetChild(2).GetComponent<UILabel>();
			carName.text = racer._carName;
			
			UILabel time_minute = _rankings[count].GetChild(3).GetComponent<UILabel>();
			time_minute.text = "__";
			UILabel time_second = _rankings[count].GetChild(4).GetComponent<UILabel>();
			time_second.text = "__";
			UILabel time_millisecond = _rankings[count].GetChild(5).GetComponent<UILabel>();
			time_millisecond.text = "__";
			
			_rankings[count].gameObject.SetActive(true);
		}
	}
}
