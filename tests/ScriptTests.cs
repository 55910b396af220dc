/*
 * xUnit tests that run the scripts on the stubbed engine and read the HUD from console output;
 * Race builds the square track and racers, and Drive moves one racer a frame at a time. Time and
 * Console.Out are shared, so the tests set what they read.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScriptTests
{
	static readonly Vector3[] Square = { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(100, 0, 100), new Vector3(0, 0, 100) };

	static Transform Add(GameObject parent, Vector3 position)
	{
		var child = new GameObject(parent.name + parent.transform.childCount).transform;
		child.position = position;
		child.SetParent(parent.transform);
		return child;
	}

	static LapTracker Race(int racers)
	{
		var waypoints = new GameObject("Waypoints");
		foreach (var point in Square)
			Add(waypoints, point);
		var players = new GameObject("Players");
		for (int i = 0; i < racers; i++)
			Add(players, Square[0]);
		players.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
		var tracker = players.AddComponent<LapTracker>();
		tracker.Start();
		return tracker;
	}

	// Drives one racer to the given waypoints, a frame each, and returns what the last frame showed.
	static string Drive(LapTracker tracker, int racer, params int[] waypoints)
	{
		var shown = new StringWriter();
		foreach (int waypoint in waypoints)
		{
			tracker.transform.GetChild(racer).position = Square[waypoint];
			// A new writer each frame keeps only the last frame's text; with no waypoints the
			// result is an empty string.
			shown = new StringWriter();
			Console.SetOut(shown);
			tracker.OnGUI();
		}
		return shown.ToString();
	}

	[Fact]
	public void LapCounterCountsOnlyFullLaps()
	{
		// Waypoints 1, 2, 3, 0 close a lap, while skipping waypoint 2 or repeating 0 does not.
		Assert.Contains("LAP 2 / 4", Drive(Race(11), 0, 1, 2, 3, 0));
		Assert.Contains("LAP 1 / 4", Drive(Race(1), 0, 1, 3, 0, 0));
	}

	[Fact]
	public void RacePositionFollowsRacersOnAnotherLap()
	{
		var tracker = Race(2);
		Drive(tracker, 1, 0);
		// Racer 1 reaching waypoint 1 puts the shown position at 2; racer 0's full lap lifts it to
		// 1, and racer 1's lap ending one waypoint further on drops it back.
		Assert.Contains("POS 2 / 2", Drive(tracker, 1, 1));
		Assert.Contains("POS 1 / 2", Drive(tracker, 0, 1, 2, 3, 0));
		Assert.Contains("POS 2 / 2", Drive(tracker, 1, 2, 3, 0, 1));
	}

	[Fact]
	public void SpeedIsShownInKilometresPerHour()
	{
		var tracker = Race(1);
		tracker.transform.GetChild(0).GetComponent<Rigidbody>().velocity = new Vector3(15, 0, 20);
		// The magnitude is 25, and 25 times 3.6 to convert from m/s gives 90.
		Assert.Equal("90 km/h", tracker.getSpeed());
	}

	[Fact]
	public void SpinnerTurnsByItsSpeedEachUpdate()
	{
		var spinner = new GameObject("Spinner").AddComponent<SpinRotator>();
		spinner.mySpeed = new Vector3(0, 10, 5);
		Time.deltaTime = 1;
		spinner.Update();
		spinner.Update();
		Assert.Equal(20, spinner.transform.eulerAngles.y);
		Assert.Equal(10, spinner.transform.eulerAngles.z);
	}

	[Fact]
	public void CountdownEndsTheGame()
	{
		var timer = new GameObject("Timer").AddComponent<timerr>();
		Time.deltaTime = 10;
		timer.Update();
		// One 10-second step leaves 5, and the next two stop at 0 rather than below it and set
		// timeScale to zero, which is also what ends the example's loop.
		Assert.Equal(5, timer.myTimer);
		Assert.False(timer.gameoveractive);
		timer.Update();
		timer.Update();
		Assert.True(timer.gameoveractive);
		Assert.Equal(0, timer.myTimer);
		Assert.Equal(0, Time.timeScale);
		var shown = new StringWriter();
		Console.SetOut(shown);
		timer.OnGUI();
		Assert.Contains(timer.gameovertext, shown.ToString());
	}
}
