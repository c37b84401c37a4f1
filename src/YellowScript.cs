using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Piece that scores only against objects whose names start with "black". Every other collision,
/// walls included, is a wrong hit.
/// </summary>
public class YellowScript : MonoBehaviour
{
	private Text scoreText;
	private Vector3 firstPosition;
	
	public bool dragged;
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
		// Same 10-position window as the other pieces. No sideways change across it clears
		// dragged.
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
		
		
		// Past 0.14 from the start, the piece slides 0.5 * MULTIPLIER per frame in that direction.
		if (gameObject.transform.localPosition.x > firstPosition.x + 0.14f) {
			gameObject.transform.localPosition += new Vector3 (0.5f * MULTIPLIER, 0, 0);
			
		} else if (gameObject.transform.localPosition.x < firstPosition.x - 0.14f) {
			gameObject.transform.localPosition -= new Vector3 (0.5f * MULTIPLIER, 0, 0);
			
		}
		
		
	}
	
	void OnCollisionEnter2D (Collision2D collision)
	{
		// A correct hit adds 2 while doublePointText is active, otherwise 1.
		int points = 1;
		if (GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().doublePointText.activeSelf) {
			points = 2;
		}
		//collides with black
		if (collision.gameObject.name.StartsWith ("black")) {
			// The particle goes 0.8 toward the black piece, on whichever side it lies.
			if (gameObject.transform.position.x > collision.gameObject.transform.position.x) {
				var part = GameObject.Find ("GameControlObject").GetComponent<Constants> ().particleSystem;
				part.transform.position = new Vector3 (gameObject.transform.position.x - 0.8f, gameObject.transform.position.y, -1f);
				part.transform.rotation = Quaternion.AngleAxis (90f, Vector3.up);
				part.GetComponent<ParticleSystem> ().startColor = Color.yellow;
				part.GetComponent<ParticleSystem> ().Play ();
			} else {
				var part = GameObject.Find ("GameControlObject").GetComponent<Constants> ().particleSystem;
				part.transform.position = new Vector3 (gameObject.transform.position.x + 0.8f, gameObject.transform.position.y, -1f);
				part.transform.rotation = Quaternion.AngleAxis (270f, Vector3.up);
				part.GetComponent<ParticleSystem> ().startColor = Color.yellow;
				part.GetComponent<ParticleSystem> ().Play ();
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playTrueHit ();
			scoreText.text = (int.Parse (scoreText.text) + points).ToString ();
			// A correct hit removes both pieces.
			Destroy (collision.gameObject);
			Destroy (gameObject);
			GameObject.Find ("ScoreText").GetComponent<Text> ().color = Color.yellow;
			
		} 
		//collides with other colors
		else {
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().playFalseHit ();
			// The best score is written only when the current score beats it, before decreaseRight
			// is called.
			if (PlayerPrefs.GetInt ("rgbHighScore") < int.Parse (scoreText.text)) {
				PlayerPrefs.SetInt ("rgbHighScore", int.Parse (scoreText.text));
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().decreaseRight ();
			Destroy (gameObject);
		}
		
		// Any collision clears the instructions and records the black/yellow instruction as shown.
		GameObject[] instructions = GameObject.FindGameObjectsWithTag ("Instruction");
		foreach (GameObject instruction in instructions) {
			Destroy (instruction);
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().coroutineStartup ();
			PlayerPrefs.SetString ("blackYellowInsShowed", "true");
			if (GameObject.Find ("YelBlaText") != null) {
				GameObject.Find ("YelBlaText").SetActive (false);
			}
		}		
	}
}
