/*
 * Tracks race progress for each child of the Players object along the ordered children of
 * Waypoints, and draws lap, position and speed for racer 0. Start resets every racer to waypoint 0
 * and lap 1 before measuring a lap. Each distance call can also advance a racer's waypoint, so
 * getPos, run on every GUI event, keeps all racers moving along.
 */
using System;
using UnityEngine;

[Serializable]
public class LapTracker : MonoBehaviour
{
    private Transform waypoints;
    private float lapDist;
    private float totalDist;
    private int lapsCount = 4;
 

    private Transform players;
    /// <summary>
    /// Indexed by child order under Players, so the scene can hold at most 100 racers.
    /// </summary>
    private int[] currentWaypoints = new int[100];
    private int[] laps = new int[100];
  
	 public virtual void Start()
	 {
	 	waypoints = GameObject.Find("Waypoints").transform;
	    players = GameObject.Find("Players").transform;
	 	
	 	prepare();
	 
	    lapDist = calcLapRemainingDist(0);
	    totalDist = lapDist * lapsCount; // задаём длину дистанции круга
	 }

	/// <summary>
	/// Returns the distance to the current waypoint plus the path length from it to the last
	/// waypoint; e.g. 10 units from waypoint 1, with 30 units from waypoint 1 to waypoint 2 as the
	/// last, gives 40.
	/// </summary>
	public virtual float calcLapRemainingDist(int n) // оставшаяся длина круга
	{ 
		float rm = getDist(n);

		// Within 50 units the waypoint counts as reached; passing the last one wraps to waypoint 0
		// and adds a lap.
		if (rm < 50)
		{
			if (currentWaypoints[n] == waypoints.childCount-1)
			{
				currentWaypoints[n]=0;
				laps[n]++; // закончить круг, начать новый
			}
			else
			{
				currentWaypoints[n]++; // следующий waypoint
			}

			rm = getDist(n);
		}

		float dist = rm;
		for(int i = currentWaypoints[n]; i < waypoints.childCount -1; i++)
		{
			dist += Vector3.Distance(waypoints.GetChild(i+1).transform.position, waypoints.GetChild(i).transform.position);
		}

		return dist;
	}

	public virtual float getDist(int index){
		return Vector3.Distance(waypoints.GetChild(currentWaypoints[index]).transform.position, players.GetChild(index).transform.position);
	}
	
	public virtual void prepare() // нужно для функции getPos()
	{ 
		int i;
		for ( i = 0; i < players.childCount; i++)
		{
			currentWaypoints[i]=0;
			laps[i] = 1;
		}
	}
 
	 public virtual string getPos() // читем ПОЗ
	 { 
	 	int pos = 1;
	 	float pl1 = calcLapRemainingDist(0);
	 	int i;
	 	for (i = 1; i < players.childCount; i++)
	 	{
	 		// Moves each racer on first, then ranks it: more laps, or the same laps and less distance left.
	 		float pl = calcLapRemainingDist(i);
	 		if(laps[i] > laps[0] || (laps[i] == laps[0] && pl < pl1))
	 		{
	 			pos++; // опережаем!
	 		}
	 	}

	 	return "POS " + pos + " / " + players.childCount;
	}
  
	public virtual string getSpeed() // возвращаем скорость
	{ 
		// Speed in units per second times 3.6; 10 gives 36 km/h.
		return Mathf.Round(players.GetChild(0).GetComponent<Rigidbody>().velocity.magnitude * 3.6f).ToString() + " km/h";
	}
 
	public virtual void OnGUI() // выводим на экран
	{ 
	 	GUIStyle myStyle = new GUIStyle();
		myStyle.fontSize = 20;
		myStyle.normal.textColor = Color.white;

		  GUI.Label (new Rect (20,120,50,50), "LAP " + laps[0] + " / " + lapsCount, myStyle); // колво кругов
	 
		    GUI.Label (new Rect (630,60,50,10), getPos(), myStyle);
	 
		    GUI.Label (new Rect (Screen.width / 2 - 40, Screen.height - 50, 50, 50), getSpeed(), myStyle);
	 
	 	}   
}
