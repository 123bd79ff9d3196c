/*
 * Sets up the game at launch and wires everything to the role the player picks. Start freezes
 * scaled time and shows only the main menu. SelectPlayer then takes one of "car", "bike",
 * "motorbike" or "man", points the camera at that vehicle, and lets the other vehicles slow down
 * and crash-check against it. It gives the speed controls that role's Animator, tells the stop and
 * walk zones which tag to score, then hides the menu and resumes time. Any other string still
 * shows the UI, hides the menu and resumes time, but changes no wiring.
 */
using UnityEngine;

public class GameVariables : MonoBehaviour
{
	/// <summary>
	/// Set by SelectPlayer to the chosen role's main object. collision reads it to place the camera
	/// when a crash happens.
	/// </summary>
	public GameObject main;

	/// <summary>
	/// Each main object carries the Animator that moves that role and a yDirectionCamera. The
	/// AutoStop objects' carSpeed and mainCharacterSpeed drive these Animators.
	/// </summary>
	public GameObject mainBici;
	public GameObject mainMacchina;
	public GameObject mainMoto;
	public GameObject mainUomo;

	/// <summary>
	/// Each of these objects carries a collision component and is the Transform the camera follows
	/// when its role is chosen.
	/// </summary>
	public GameObject bici;
	public GameObject macchina;
	public GameObject moto;
	public GameObject uomo;

	/// <summary>
	/// Each AutoStop object holds a BoxCollider2D trigger and a carSpeed that slows the matching
	/// main object while another traveller is inside the trigger.
	/// </summary>
	public GameObject AutoStopbici;
	public GameObject AutoStopmacchina;
	public GameObject AutoStopmoto;
	public GameObject AutoStopuomo;

	public Camera myCamera;

	public Canvas MainCanvas;
	public Canvas UiCanv;
	public Canvas LostCanvas;
	public Canvas CrashCanvas;

	/// <summary>
	/// Scoring zones. Their mainChar strings are compared with collider tags, so they must match
	/// the tag on the player's collider.
	/// </summary>
	public GameObject stop01;
	public GameObject stop02;
	public GameObject stop03;
	public GameObject stop04;
	public GameObject stop05;
	public GameObject stop06;
	public GameObject walkStart;
	public GameObject walkEnd;

	void Start()
	{
		// A timeScale of 0 stops physics and scaled-time movement behind the menu until
		// SelectPlayer sets it back to 1.
		Time.timeScale = 0f;
		this.MainCanvas.enabled = true;
		this.UiCanv.enabled = false;
		this.LostCanvas.enabled = false;
		this.CrashCanvas.enabled = false;
	}

	public void SelectPlayer(string playerType)
	{
		this.UiCanv.enabled = true;
		// Every branch follows the same steps. The chosen vehicle's own AutoStop and collision are
		// turned off, so it is not auto-slowed by its own trigger and does not crash into itself.
		// Each other vehicle gets its carSpeed pointed at its own main object and its collision
		// set to react to the player's tag.
		if(playerType == "car")
		{
			this.main = mainMacchina;

			myCamera.GetComponent<SmoothCamera2D>().target = macchina.transform;
			myCamera.GetComponent<SmoothCamera2D>().mainTarget = mainMacchina;
			
			// Disabled so the player's vehicle is controlled only by mainCharacterSpeed, not by
			// the automatic slow-down.
			AutoStopmacchina.GetComponent<BoxCollider2D>().enabled = false;
			AutoStopmacchina.GetComponent<carSpeed>().enabled = false;
			macchina.GetComponent<collision>().enabled = false;


			// carSpeed ramps the Animator on `car`. mainCharName records the role that was chosen.
			AutoStopbici.GetComponent<carSpeed>().enabled = true;
			AutoStopbici.GetComponent<carSpeed>().car = mainBici;
			AutoStopbici.GetComponent<carSpeed>().mainCharName = "car";
			AutoStopbici.GetComponent<BoxCollider2D>().enabled = true;
			bici.GetComponent<collision>().enabled = true;
			// collision compares this string with the entering collider's tag, so "car" here must
			// equal the player vehicle's tag.
			bici.GetComponent<collision>().mainChar = "car";

			AutoStopmoto.GetComponent<carSpeed>().enabled = true;
			AutoStopmoto.GetComponent<carSpeed>().car = mainMoto;
			AutoStopmoto.GetComponent<carSpeed>().mainCharName = "car";
			AutoStopmoto.GetComponent<BoxCollider2D>().enabled = true;
			moto.GetComponent<collision>().enabled = true;
			moto.GetComponent<collision>().mainChar = "car";

			uomo.GetComponent<collision>().enabled = true;
			uomo.GetComponent<collision>().mainChar = "car";

			// Only the chosen role's yDirectionCamera is enabled. Each enabled one writes its
			// facing flags into SmoothCamera2D every frame, so two enabled at once would overwrite
			// each other.
			mainUomo.GetComponent<yDirectionCamera>().enabled = false;
			mainMacchina.GetComponent<yDirectionCamera>().enabled = true;
			mainBici.GetComponent<yDirectionCamera>().enabled = false;
			mainMoto.GetComponent<yDirectionCamera>().enabled = false;

			// The speed-up and slow-down buttons act on whichever Animator is stored here.
			GetComponent<mainCharatcherSpeed>().anim = mainMacchina.GetComponent<Animator>();

			// All six stop zones and both walk zones are given the same tag, so they score only
			// the player's vehicle.
			stop01.GetComponent<stop>().mainChar = "theCar";
			stop02.GetComponent<stop>().mainChar = "theCar";
			stop03.GetComponent<stop>().mainChar = "theCar";
			stop04.GetComponent<stop>().mainChar = "theCar";
			stop05.GetComponent<stop>().mainChar = "theCar";
			stop06.GetComponent<stop>().mainChar = "theCar";
			walkStart.GetComponent<manScoreUp>().mainChar = "theCar";
			walkEnd.GetComponent<manScoreUp>().mainChar = "theCar";
		}
		else if(playerType == "bike")
		{
			this.main = mainBici;

			myCamera.GetComponent<SmoothCamera2D>().target = bici.transform;
			myCamera.GetComponent<SmoothCamera2D>().mainTarget = mainBici;
			
			AutoStopbici.GetComponent<BoxCollider2D>().enabled = false;
			AutoStopbici.GetComponent<carSpeed>().enabled = false;
			bici.GetComponent<collision>().enabled = false;


			AutoStopmacchina.GetComponent<carSpeed>().enabled = true;
			AutoStopmacchina.GetComponent<carSpeed>().car = mainMacchina;
			AutoStopmacchina.GetComponent<carSpeed>().mainCharName = "bike";
			AutoStopmacchina.GetComponent<BoxCollider2D>().enabled = true;
			macchina.GetComponent<collision>().enabled = true;
			macchina.GetComponent<collision>().mainChar = "bike";

			AutoStopmoto.GetComponent<carSpeed>().enabled = true;
			AutoStopmoto.GetComponent<carSpeed>().car = mainMoto;
			AutoStopmoto.GetComponent<carSpeed>().mainCharName = "bike";
			AutoStopmoto.GetComponent<BoxCollider2D>().enabled = true;
			moto.GetComponent<collision>().enabled = true;
			moto.GetComponent<collision>().mainChar = "bike";

			uomo.GetComponent<collision>().enabled = true;
			uomo.GetComponent<collision>().mainChar = "bike";

			mainUomo.GetComponent<yDirectionCamera>().enabled = false;
			mainMacchina.GetComponent<yDirectionCamera>().enabled = false;
			mainBici.GetComponent<yDirectionCamera>().enabled = true;
			mainMoto.GetComponent<yDirectionCamera>().enabled = false;

			GetComponent<mainCharatcherSpeed>().anim = mainBici.GetComponent<Animator>();

			stop01.GetComponent<stop>().mainChar = "theBike";
			stop02.GetComponent<stop>().mainChar = "theBike";
			stop03.GetComponent<stop>().mainChar = "theBike";
			stop04.GetComponent<stop>().mainChar = "theBike";
			stop05.GetComponent<stop>().mainChar = "theBike";
			stop06.GetComponent<stop>().mainChar = "theBike";
			walkStart.GetComponent<manScoreUp>().mainChar = "theBike";
			walkEnd.GetComponent<manScoreUp>().mainChar = "theBike";
		}
		else if(playerType == "motorbike")
		{
			this.main = mainMoto;

			myCamera.GetComponent<SmoothCamera2D>().target = moto.transform;
			myCamera.GetComponent<SmoothCamera2D>().mainTarget = mainMoto;
			
			AutoStopmoto.GetComponent<BoxCollider2D>().enabled = false;
			AutoStopmoto.GetComponent<carSpeed>().enabled = false;
			moto.GetComponent<collision>().enabled = false;


			AutoStopbici.GetComponent<carSpeed>().enabled = true;
			AutoStopbici.GetComponent<carSpeed>().car = mainBici;
			AutoStopbici.GetComponent<carSpeed>().mainCharName = "motorbike";
			AutoStopbici.GetComponent<BoxCollider2D>().enabled = true;
			bici.GetComponent<collision>().enabled = true;
			bici.GetComponent<collision>().mainChar = "motorbike";

			AutoStopmacchina.GetComponent<carSpeed>().enabled = true;
			AutoStopmacchina.GetComponent<carSpeed>().car = mainMacchina;
			AutoStopmacchina.GetComponent<carSpeed>().mainCharName = "motorbike";
			AutoStopmacchina.GetComponent<BoxCollider2D>().enabled = true;
			macchina.GetComponent<collision>().enabled = true;
			macchina.GetComponent<collision>().mainChar = "motorbike";

			uomo.GetComponent<collision>().enabled = true;
			uomo.GetComponent<collision>().mainChar = "motorbike";

			mainUomo.GetComponent<yDirectionCamera>().enabled = false;
			mainMacchina.GetComponent<yDirectionCamera>().enabled = false;
			mainBici.GetComponent<yDirectionCamera>().enabled = false;
			mainMoto.GetComponent<yDirectionCamera>().enabled = true;

			GetComponent<mainCharatcherSpeed>().anim = mainMoto.GetComponent<Animator>();

			stop01.GetComponent<stop>().mainChar = "theMotorbike";
			stop02.GetComponent<stop>().mainChar = "theMotorbike";
			stop03.GetComponent<stop>().mainChar = "theMotorbike";
			stop04.GetComponent<stop>().mainChar = "theMotorbike";
			stop05.GetComponent<stop>().mainChar = "theMotorbike";
			stop06.GetComponent<stop>().mainChar = "theMotorbike";
			walkStart.GetComponent<manScoreUp>().mainChar = "theMotorbike";
			walkEnd.GetComponent<manScoreUp>().mainChar = "theMotorbike";
		}
		else if(playerType == "man")
		{
			// In this branch AutoStopuomo only has its collider switched off. The other branches
			// do not touch AutoStopuomo.
			this.main = mainUomo;

			myCamera.GetComponent<SmoothCamera2D>().target = uomo.transform;
			myCamera.GetComponent<SmoothCamera2D>().mainTarget = mainUomo;
			
			AutoStopuomo.GetComponent<BoxCollider2D>().enabled = false;
			uomo.GetComponent<collision>().enabled = false;


			AutoStopbici.GetComponent<carSpeed>().enabled = true;
			AutoStopbici.GetComponent<carSpeed>().car = mainBici;
			AutoStopbici.GetComponent<carSpeed>().mainCharName = "man";
			AutoStopbici.GetComponent<BoxCollider2D>().enabled = true;
			bici.GetComponent<collision>().enabled = true;
			bici.GetComponent<collision>().mainChar = "man";

			AutoStopmacchina.GetComponent<carSpeed>().enabled = true;
			AutoStopmacchina.GetComponent<carSpeed>().car = mainMacchina;
			AutoStopmacchina.GetComponent<carSpeed>().mainCharName = "man";
			AutoStopmacchina.GetComponent<BoxCollider2D>().enabled = true;
			macchina.GetComponent<collision>().enabled = true;
			macchina.GetComponent<collision>().mainChar = "man";

			AutoStopmoto.GetComponent<carSpeed>().enabled = true;
			AutoStopmoto.GetComponent<carSpeed>().car = mainMoto;
			AutoStopmoto.GetComponent<carSpeed>().mainCharName = "man";
			AutoStopmoto.GetComponent<BoxCollider2D>().enabled = true;
			moto.GetComponent<collision>().enabled = true;
			moto.GetComponent<collision>().mainChar = "man";

			mainUomo.GetComponent<yDirectionCamera>().enabled = true;
			mainMacchina.GetComponent<yDirectionCamera>().enabled = false;
			mainBici.GetComponent<yDirectionCamera>().enabled = false;
			mainMoto.GetComponent<yDirectionCamera>().enabled = false;

			GetComponent<mainCharatcherSpeed>().anim = mainUomo.GetComponent<Animator>();

			stop01.GetComponent<stop>().mainChar = "theMan";
			stop02.GetComponent<stop>().mainChar = "theMan";
			stop03.GetComponent<stop>().mainChar = "theMan";
			stop04.GetComponent<stop>().mainChar = "theMan";
			stop05.GetComponent<stop>().mainChar = "theMan";
			stop06.GetComponent<stop>().mainChar = "theMan";
			walkStart.GetComponent<manScoreUp>().mainChar = "theMan";
			walkEnd.GetComponent<manScoreUp>().mainChar = "theMan";
		}
		// Runs for every input, so an unmatched role still leaves the menu hidden and time
		// running.
		this.MainCanvas.enabled = false;
		Time.timeScale = 1f;
	}
}
