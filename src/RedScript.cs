/*
 * Drives a red piece whose correct target is the left wall or a red heart. Its Update sets the
 * dragged flag and moves the piece in the same way as the other colour scripts. OnCollisionEnter2D
 * picks the outcome by the exact name of the object it hit. At the left wall it adds one point, or
 * two while the manager's doublePointText is active, to the integer held in ScoreText. At the
 * right or bottom wall it saves a new high score and calls decreaseRight. On a red_heart it calls
 * increaseRight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class RedScript : MonoBehaviour
{
	private Text scoreText;
	private Vector3 firstPosition;
	
	public bool dragged;
	private bool isGameScreen;
	/// <summary>
	/// This is a field and not a local, because the left-wall branch also uses the value from the
	/// last Update to place the particles.
	/// </summary>
	private float MULTIPLIER;
	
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
		MULTIPLIER = 1f;
		if (isGameScreen) {
			MULTIPLIER = GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().MULTIPLIER;
		}
		bool canCheck = true;
		// The window holds ten positions. Equal x at its two ends means the piece has not moved,
		// which clears dragged and blocks the check below.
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
		// Beyond 0.14 on either side the piece keeps moving outward by 0.5 × MULTIPLIER each
		// frame. For example, with MULTIPLIER 2 that is 1 unit per frame.
		if (gameObject.transform.localPosition.x > firstPosition.x + 0.14f) {
			gameObject.transform.localPosition += new Vector3 (0.5f * MULTIPLIER, 0, 0);
		} else if (gameObject.transform.localPosition.x < firstPosition.x - 0.14f) {
			gameObject.transform.localPosition -= new Vector3 (0.5f * MULTIPLIER, 0, 0);
		}
	}
	
	void OnCollisionEnter2D (Collision2D collision)
	{
		
		int points = 1;
		// The isGameScreen check keeps this from reaching a GameControlObject that was missing at
		// Start.
		if (isGameScreen && GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().doublePointText.activeSelf) {
			points = 2;
		}
		//right walls
		if (collision.gameObject.name == "RightWall") {
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playFalseHit ();
			// The stored high score is only raised. For example, if 5 is stored and the text reads
			// "7", 7 is saved. int.Parse needs ScoreText to hold an integer.
			if (PlayerPrefs.GetInt ("rgbHighScore") < int.Parse (scoreText.text)) {
				PlayerPrefs.SetInt ("rgbHighScore", int.Parse (scoreText.text));
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().decreaseRight ();
			Destroy (gameObject);
		}
		//left walls
		else if (collision.gameObject.name == "LeftWall") {
			var part = GameObject.Find ("GameControlObject").GetComponent<Constants> ().particleSystem;
			// The x position is fixed at -2.8 scaled by MULTIPLIER, not taken from the piece.
			part.transform.position = new Vector3 (-2.8f * MULTIPLIER, gameObject.transform.position.y, -1f);
			part.transform.rotation = Quaternion.AngleAxis (90f, Vector3.up);
			part.GetComponent<ParticleSystem> ().startColor = Color.red;
			part.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playTrueHit ();
			collision.gameObject.GetComponent<MeshRenderer> ().material.color = new Color32 (170, 00, 00, 255);
			// The piece is destroyed only at the end of the frame, so the score text can still be
			// recoloured afterwards.
			scoreText.text = (int.Parse (scoreText.text) + points).ToString ();
			
			Destroy (gameObject);
			GameObject.Find ("ScoreText").GetComponent<Text> ().color = Color.red;
		} 
		//bottom walls
		else if (collision.gameObject.name == "BottomWall") {
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playFalseHit ();
			if (PlayerPrefs.GetInt ("rgbHighScore") < int.Parse (scoreText.text)) {
				PlayerPrefs.SetInt ("rgbHighScore", int.Parse (scoreText.text));
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().decreaseRight ();
			Destroy (gameObject);
		}
		
		// This is a separate if, not part of the wall chain, and it matches by prefix where the
		// walls need an exact name.
		if (collision.gameObject.name.StartsWith ("red_heart")) {
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playTrueHit ();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().increaseRight ();
			Destroy (collision.gameObject);
			Destroy (gameObject);
		}
		
		GameObject[] instructions = GameObject.FindGameObjectsWithTag ("Instruction");
		// Runs after every collision. The manager startup and the saved flag repeat for each
		// instruction object.
		foreach (GameObject instruction in instructions) {
			Destroy (instruction);
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().coroutineStartup ();
			PlayerPrefs.SetString ("redInsShowed", "true");
			if (GameObject.Find ("RedText") != null) {
				GameObject.Find ("RedText").SetActive (false);
			}
		}
	}
}
