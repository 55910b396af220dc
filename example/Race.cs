/*
 * Runs a headless race with the game's scripts on a 100-unit square of four waypoints. Each
 * one-second step moves the three racers by their speed, updates the timer and spinner, and draws
 * the HUDs, until time stops; the spinner's final angles are then printed.
 */
#:project ../src/Game.csproj
using System;
using UnityEngine;

Vector3[] track = { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(100, 0, 100), new Vector3(0, 0, 100) };
var waypoints = new GameObject("Waypoints");
foreach (var point in track)
	Add(waypoints, point);
var players = new GameObject("Players");
// These are distances already driven, so the racers begin 0, 10 and 20 units in, although all are
// placed at track[0] first.
float[] speeds = { 30, 25, 20 }, driven = { 0, 10, 20 };
foreach (float speed in speeds)
	Add(players, track[0]).gameObject.AddComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
var lapTracker = players.AddComponent<LapTracker>();
var timer = players.AddComponent<timerr>();
var spinner = new GameObject("Spinner").AddComponent<SpinRotator>();
spinner.mySpeed = new Vector3(0, 45, 0);

lapTracker.Start();
Time.deltaTime = 1;
while (Time.timeScale > 0)
{
	for (int i = 0; i < speeds.Length; i++)
	{
		var racer = players.transform.GetChild(i);
		driven[i] += racer.GetComponent<Rigidbody>().velocity.magnitude * Time.deltaTime;
		racer.position = OnTrack(driven[i]);
	}
	timer.Update();
	spinner.Update();
	lapTracker.OnGUI();
	timer.OnGUI();
}
var angles = spinner.transform.eulerAngles;
Console.WriteLine($"Spinner: {angles.x} {angles.y} {angles.z}");

// A point at that distance along the track, each leg 100 long.
Vector3 OnTrack(float distance)
{
	// For 250 this gives leg 2 and t 0.5, halfway from (100,0,100) to (0,0,100), so (50,0,100);
	// distances past 400 wrap back to leg 0.
	int leg = (int)(distance / 100) % track.Length;
	float t = distance % 100 / 100;
	Vector3 from = track[leg], to = track[(leg + 1) % track.Length];
	return new Vector3(from.x + (to.x - from.x) * t, 0, from.z + (to.z - from.z) * t);
}

static Transform Add(GameObject parent, Vector3 position)
{
	var child = new GameObject(parent.name + parent.transform.childCount).transform;
	child.position = position;
	child.SetParent(parent.transform);
	return child;
}
