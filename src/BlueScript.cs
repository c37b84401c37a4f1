/*
 * Each frame the piece reads the manager's MULTIPLIER and keeps its last ten local positions to
 * tell whether it is still moving sideways; once pushed more than 0.14 from its start, it keeps
 * sliding that way. Collisions do the scoring. The bottom wall plays particles and a sound and
 * adds points, a side wall saves the high score and calls decreaseRight, and a heart calls
 * increaseRight. Every collision also clears Instruction objects and marks the blue hint as shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Piece that must be left alone: it scores on reaching the bottom wall, and a side wall is a
/// wrong hit.
/// </summary>
public class BlueScript : MonoBehaviour
{
	private Text scoreText;
	private Vector3 firstPosition;
	
	public bool dragged;
	private bool isGameScreen;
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
		// Once ten positions are held, the oldest is dropped. If the newest x equals the x from
		// ten frames back, the piece has stopped, so dragged is cleared and this frame cannot set
		// it again.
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
		// Past 0.14 on either side it moves 0.5 × MULTIPLIER each frame. From start+0.2 with a
		// multiplier of 1 it goes to +0.7, then +1.2, until it hits a wall.
		if (gameObject.transform.localPosition.x > firstPosition.x + 0.14f) {
			gameObject.transform.localPosition += new Vector3 (0.5f * MULTIPLIER, 0, 0);
		} else if (gameObject.transform.localPosition.x < firstPosition.x - 0.14f) {
			gameObject.transform.localPosition -= new Vector3 (0.5f * MULTIPLIER, 0, 0);
		}
	}
	
	void OnCollisionEnter2D (Collision2D collision)
	{
		int points = 1;
		// Points double while the manager's doublePointText is shown.
		if (isGameScreen && GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().doublePointText.activeSelf) {
			points = 2;
		}
		//bottom wall
		if (collision.gameObject.name == "BottomWall") {
			var part = GameObject.Find ("GameControlObject").GetComponent<Constants> ().particleSystem;
			part.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, -1f);
			part.transform.rotation = new Quaternion (0f, 0f, 0f, 1f);
			part.GetComponent<ParticleSystem> ().startColor = Color.blue;
			part.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playTrueHit ();
			collision.gameObject.GetComponent<MeshRenderer> ().material.color = new Color32 (0, 0, 170, 255);
			scoreText.text = (int.Parse (scoreText.text) + points).ToString ();
			
			// Destroy takes effect at the end of the frame, so the lines after it still run.
			Destroy (gameObject);
			GameObject.Find ("ScoreText").GetComponent<Text> ().color = Color.blue;
		} 
		//side walls
		else if (collision.gameObject.name == "LeftWall" || collision.gameObject.name == "RightWall") {
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playFalseHit ();
			// GetInt gives 0 for a missing key, so the first wrong hit with any positive score
			// sets it.
			if (PlayerPrefs.GetInt ("rgbHighScore") < int.Parse (scoreText.text)) {
				PlayerPrefs.SetInt ("rgbHighScore", int.Parse (scoreText.text));
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().decreaseRight ();
			Destroy (gameObject);
		}
		
		// Checked apart from the wall cases; both the heart and this piece are destroyed.
		if (collision.gameObject.name.StartsWith ("red_heart")) {
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playTrueHit ();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().increaseRight ();
			Destroy (collision.gameObject);
			Destroy (gameObject);
		}
		
		GameObject[] instructions = GameObject.FindGameObjectsWithTag ("Instruction");
		foreach (GameObject instruction in instructions) {
			Destroy (instruction);
			// coroutineStartup runs once for each Instruction object destroyed.
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().coroutineStartup ();
		}
		// The blue hint has no flick to clear, so the first hit of a blue box marks it as shown.
		PlayerPrefs.SetString ("blueInsShowed", "true");
		if (GameObject.Find ("BlueText") != null) {
			GameObject.Find ("BlueText").SetActive (false);
		}
	}
}
