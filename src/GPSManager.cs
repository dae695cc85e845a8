/*
 * On click, opens the platform leaderboard or achievements screen, depending on the value of a.
 */
using UnityEngine;

public class GPSManager : MonoBehaviour {

	public int a; // 1 - leaderboards, 2 - achievements

	void Start ()
	{

	}

	void OnMouseDown()
	{
		if(a == 1)
			Social.ShowLeaderboardUI();
		else if(a == 2)
			Social.ShowAchievementsUI();
	}
	
}
