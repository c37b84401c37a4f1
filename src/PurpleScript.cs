/*
 * Drives a purple piece that, once pushed more than 0.14 sideways from its start, keeps sliding
 * that way until it hits a wall. Start records the start position and whether a GameControlObject
 * exists. Update keeps the public dragged flag current and moves the piece at a speed scaled by
 * the manager's MULTIPLIER. OnCollisionEnter2D counts either side wall as a correct hit, reports
 * it to GameManagerScript, plays the shared particle system and clears any instruction objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class PurpleScript : MonoBehaviour
{
	private Text scoreText;
	private Vector3 firstPosition;
	
	public  bool dragged;
	private bool isGameScreen;
	
	
	private List<Vector3> prevPositions = new List<Vector3>();
	// Use this for initialization
	void Start ()
	{
		if (GameObject.Find ("ScoreText") != null) {
			scoreText = GameObject.Find ("ScoreText").GetComponent<Text> ();
		}
		firstPosition = gameObject.transform.localPosition;
		if (GameObject.Find ("GameControlObject") != null) {
			isGameScreen = true;
			
		}
	}
	// Update is called once per frame
	void Update ()
	{
		float MULTIPLIER = 1f;
		if (isGameScreen) {
			MULTIPLIER = GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().MULTIPLIER;
		}
		bool canCheck = true;
		// The list fills over the first ten frames, and after that the oldest entry is dropped
		// each frame. If the newest and oldest x are equal, the piece has been still across the
		// window, so dragged is cleared and is not set again this frame.
		if (prevPositions.Count >= 10) {
			prevPositions.RemoveAt (0);
			prevPositions.Add (gameObject.transform.localPosition);
			if (!(prevPositions [prevPositions.Count - 1].x > prevPositions [0].x)) {
				if (!(prevPositions [prevPositions.Count - 1].x < prevPositions [0].x)) {
					dragged = false;
					canCheck = false;
				}
			}
		} else {
			prevPositions.Add (gameObject.transform.localPosition);
		}
		if (gameObject.transform.localPosition.x != firstPosition.x && canCheck) {
			dragged = true;
		}
		// With start x 0 and current x 0.2, the piece moves to 0.7, then to 1.2, and so on, by 0.5
		// × MULTIPLIER each frame.
		if (gameObject.transform.localPosition.x > firstPosition.x + 0.14f) {
			gameObject.transform.localPosition += new Vector3 (0.5f * MULTIPLIER, 0, 0);
		} else if (gameObject.transform.localPosition.x < firstPosition.x - 0.14f) {
			gameObject.transform.localPosition -= new Vector3 (0.5f * MULTIPLIER, 0, 0);
		}
	}
	void OnCollisionEnter2D (Collision2D collision) {
		//collides with left or right walls
		if (collision.gameObject.name.StartsWith ("LeftWall") || collision.gameObject.name.StartsWith ("RightWall")) { 
			// The burst is placed 0.8 units from the piece on the wall's side, and its rotation is
			// chosen by that side.
			if (gameObject.transform.position.x > collision.gameObject.transform.position.x) {
				var part = GameObject.Find ("GameControlObject").GetComponent<Constants> ().particleSystem;
				part.transform.position = new Vector3 (gameObject.transform.position.x - 0.8f, gameObject.transform.position.y, -1f);
				part.transform.rotation = Quaternion.AngleAxis (90f, Vector3.up);
				part.GetComponent<ParticleSystem> ().startColor = new Color32 (206, 2, 205, 255);
				part.GetComponent<ParticleSystem> ().Play ();
			} else {
				var part = GameObject.Find ("GameControlObject").GetComponent<Constants> ().particleSystem;
				part.transform.position = new Vector3 (gameObject.transform.position.x + 0.8f, gameObject.transform.position.y, -1f);
				part.transform.rotation = Quaternion.AngleAxis (270f, Vector3.up);
				part.GetComponent<ParticleSystem> ().startColor = new Color32 (206, 2, 205, 255);
				part.GetComponent<ParticleSystem> ().Play ();
			}
			
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playTrueHit ();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().purpleCollided ();
			collision.gameObject.GetComponent<MeshRenderer> ().material.color = new Color32 (240, 10, 240, 255);
			// Destroy takes effect at the end of the frame, so the instruction cleanup below still
			// runs.
			Destroy (gameObject);
			
		}
		
		GameObject[] instructions = GameObject.FindGameObjectsWithTag ("Instruction");
		// coroutineStartup and the saved flag are repeated once for each instruction object found.
		foreach (GameObject instruction in instructions) {
			Destroy (instruction);
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().coroutineStartup ();
			PlayerPrefs.SetString ("purpleInsShowed", "true");
			if (GameObject.Find ("PurpleText") != null) {
				GameObject.Find ("PurpleText").SetActive (false);
			}
		}
	}
}
