/*
 * Tests each behaviour by feeding Ride01.Play the same lines the example reads, then checking
 * Show's line or the live objects. NewGame deletes the saved score file and reloads the scene, so
 * no score, object or contact carries over between tests; Application.hasQuit, however, is not
 * reset by Load.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Each job of Ride01, played through the example's own lines. The engine's state is static: one class, so they run one at a time.
public class Ride01Tests
{
	static void NewGame()
	{
		// With no file, PlayerPrefs.GetInt finds no key and returns 0.
		File.Delete("PlayerPrefs.txt");
		Ride01.Load();
	}

	/// <summary>
	/// Each line runs its own frames, and only the state after the last line is returned.
	/// </summary>
	static string Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Ride01.Play(line);
		}
		return Ride01.Show();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static float Speed(string name)
	{
		return Find(name).GetComponent<Animator>().speed;
	}

	/// <summary>
	/// SmoothDamp only approaches its target, so positions are compared to two decimal places.
	/// </summary>
	static void AssertCamera(double x, double y)
	{
		Assert.Equal(x, Camera.main.transform.position.x, 2);
		Assert.Equal(y, Camera.main.transform.position.y, 2);
	}

	[Fact]
	public void OpeningShowsTheMenuWithTimeStoppedAndTheSavedScore()
	{
		NewGame();
		Assert.StartsWith("MainCanvas | time 0 | Punti: 0 |", Ride01.Show());
		// SetInt writes the file, so the next Load reads 4.
		PlayerPrefs.SetInt("Total_Score", 4);
		Ride01.Load();
		Assert.StartsWith("MainCanvas | time 0 | Punti: 4 |", Ride01.Show());
	}

	[Theory]
	[InlineData("car", "macchina", "mainMacchina", "theCar")]
	[InlineData("bike", "bici", "mainBici", "theBike")]
	[InlineData("motorbike", "moto", "mainMoto", "theMotorbike")]
	[InlineData("man", "uomo", "mainUomo", "theMan")]
	public void ChoosingAVehicleMakesItThePlayer(string choice, string vehicle, string player, string playerTag)
	{
		NewGame();
		Assert.StartsWith("UiCanv | time 1 |", Play(choice));
		SmoothCamera2D smooth = Camera.main.GetComponent<SmoothCamera2D>();
		Assert.Same(Find(vehicle).transform, smooth.target);
		Assert.Same(Find(player), smooth.mainTarget);
		Assert.Same(Find(player).GetComponent<Animator>(), Find("GameManager").GetComponent<mainCharatcherSpeed>().anim);
		foreach (string other in new[] { "macchina", "bici", "moto", "uomo" })
		{
			bool own = other == vehicle;
			// The chosen vehicle's zone and collision script are expected to be disabled, and all
			// the others enabled.
			Assert.Equal(!own, Find("AutoStop" + other).GetComponent<BoxCollider2D>().enabled);
			Assert.Equal(!own, Find(other).GetComponent<collision>().enabled);
			Assert.Equal(own ? null : choice, Find(other).GetComponent<collision>().mainChar);
			carSpeed traffic = Find("AutoStop" + other).GetComponent<carSpeed>();
			// uomo's zone has no carSpeed.
			Assert.True(traffic == null || traffic.enabled == !own);
		}
		Assert.Equal(playerTag, Find("stop06").GetComponent<stop>().mainChar);
		Assert.Equal(playerTag, Find("walkEnd").GetComponent<manScoreUp>().mainChar);
	}

	[Fact]
	public void SpeedButtonsDriveThePlayerBetweenZeroAndOnePointThree()
	{
		NewGame();
		// The speed is held up for 10 frames (the up line plus the wait) and is 1.1 six frames
		// after release. It is then capped at 1.3 after 51 more frames, and floored at 0 after 201
		// frames of down.
		Play("car", "up", "wait 9", "release up", "wait 5");
		Assert.Equal(1.1, Speed("mainMacchina"), 3);
		Play("up", "wait 50");
		Assert.Equal(1.3f, Speed("mainMacchina"));
		Play("release up", "down", "wait 200");
		Assert.Equal(0f, Speed("mainMacchina"));
	}

	[Fact]
	public void CameraEasesToThePlayerLedAheadByItsHeading()
	{
		NewGame();
		// After 61 frames the camera leads the bike by 1.5 in x. Turning left flips that lead, and
		// north or south adds ±1.5 in y.
		Play("bike", "wait 60");
		Vector3 bike = Find("bici").transform.position;
		AssertCamera(bike.x + 1.5, bike.y);
		Play("left", "north", "wait 60");
		AssertCamera(bike.x - 1.5, bike.y + 1.5);
		Play("south", "wait 60");
		AssertCamera(bike.x - 1.5, bike.y - 1.5);
	}

	[Theory]
	[InlineData("bici", "bici")]
	[InlineData("macchina", "macchina")]
	[InlineData("moto", "moto")]
	[InlineData("piedi", "uomo")]
	public void CameraFollowKeepsOnItsMezzo(string mezzo, string vehicle)
	{
		NewGame();
		// Added after Load, so Frame sends its Start during the wait frame.
		cameraFollow follow = new GameObject("Follow Camera").AddComponent<cameraFollow>();
		follow.mezzo = mezzo;
		Play("wait 1");
		Vector3 target = Find(vehicle).transform.position;
		Assert.Equal(new Vector3(target.x, target.y, -10), follow.transform.position);
	}

	[Fact]
	public void TrafficStopsForOthersButNotForItsOwnTag()
	{
		NewGame();
		// The bike touching its own zone leaves it at speed 1. Once the car touches that zone, the
		// speed is 0.9 after three frames, 0 after 30 more, and back to 1 thirty frames after they
		// part.
		Play("car", "touch bici AutoStopbici", "wait 5");
		Assert.Equal(1f, Speed("mainBici"));
		Play("touch macchina AutoStopbici", "wait 2");
		Assert.Equal(0.9, Speed("mainBici"), 3);
		Play("wait 30");
		Assert.Equal(0f, Speed("mainBici"));
		Play("part macchina AutoStopbici", "wait 30");
		Assert.Equal(1f, Speed("mainBici"));
	}

	[Fact]
	public void StopSignTakesAPointForRunningItAndGivesOneOnceForStopping()
	{
		NewGame();
		// The trailing space keeps, for example, "Punti: -1 " from matching a longer number.
		Assert.Contains("Punti: -1 ", Play("car", "touch mainMacchina stop01", "part mainMacchina stop01"));
		Assert.Contains("Punti: 0 ", Play("touch mainMacchina stop02", "down", "wait 100", "part mainMacchina stop02"));
	}

	[Fact]
	public void LeavingACrosswalkScores()
	{
		NewGame();
		Assert.Contains("Punti: 1 ", Play("man", "touch mainUomo walkStart", "part mainUomo walkStart"));
	}

	[Fact]
	public void CrashStopsTheGameAndItsButtonShowsTheLostScreen()
	{
		NewGame();
		// Leaving walkEnd scores the 1 shown later. The crash is expected to stop time, and the
		// camera to sit exactly on the player at z -10.
		Assert.StartsWith("CrashCanvas | time 0 |", Play("car", "touch mainMacchina walkEnd", "part mainMacchina walkEnd", "wait 60", "touch macchina bici"));
		Vector3 car = Find("mainMacchina").transform.position;
		Assert.Equal(new Vector3(car.x, car.y, -10), Camera.main.transform.position);
		string shown = Play("ok");
		Assert.StartsWith("LostCanvas | time 0 |", shown);
		// Show escapes the title's newline, hence the literal backslash-n.
		Assert.EndsWith("| Hai fatto un incidente! \\n Punteggio complessivo: 1", shown);
	}

	[Fact]
	public void PauseStopsTimeAndResumeUndoesIt()
	{
		NewGame();
		Assert.StartsWith("PauseCanvas | time 0 |", Play("car", "pause"));
		Assert.StartsWith("UiCanv | time 1 |", Play("resume"));
	}

	[Fact]
	public void RestartSavesTheScoreAndLoadsRide01Again()
	{
		NewGame();
		// After restart, the reloaded menu shows the score that was saved.
		Assert.StartsWith("MainCanvas | time 0 | Punti: 1 |", Play("car", "touch mainMacchina walkStart", "part mainMacchina walkStart", "restart"));
		Assert.Equal(1, PlayerPrefs.GetInt("Total_Score"));
	}

	[Fact]
	public void ExitSavesTheScoreAndQuitsAndTheNextStartShowsIt()
	{
		NewGame();
		Play("car", "touch mainMacchina walkStart", "part mainMacchina walkStart", "exit");
		Assert.True(Application.hasQuit);
		// Load clears the scene but not hasQuit; the fresh scene reads the saved score.
		Ride01.Load();
		Assert.StartsWith("MainCanvas | time 0 | Punti: 1 |", Ride01.Show());
	}
}
