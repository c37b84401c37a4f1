/*
 * Controls one swipeable green box. Each frame it keeps its recent horizontal positions to decide
 * whether it is being dragged. Once it is more than 0.14 units from its start, it keeps sliding
 * that way, scaled by the game manager's MULTIPLIER. Collisions settle the result: the right wall
 * adds points, the left or bottom wall saves the high score and calls decreaseRight, and a
 * red_heart object calls increaseRight. In all those cases the box destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GreenScript : MonoBehaviour
{
	private Text scoreText;
	/// <summary>
	/// Sliding window of at most ten local positions, with the oldest at index 0.
	/// </summary>
	private List<Vector3> prevPositions = new List<Vector3>();
	private Vector3 firstPosition;
	public bool dragged;
	private bool isGameScreen = false;
	public GameObject particleTransform;
	private float MULTIPLIER;
	void Start ()
	{
		if(GameObject.Find("ScoreText") != null){
			scoreText = GameObject.Find ("ScoreText").GetComponent<Text>();
		}
		firstPosition = gameObject.transform.localPosition;
		if(GameObject.Find("GameControlObject") != null){
			isGameScreen = true;
		}
	}
	
	void Update ()
	{
		// Reset every frame, so off the game screen the box moves at base speed and the manager is
		// never looked up.
		MULTIPLIER = 1f;
		if(isGameScreen){
			MULTIPLIER = GameObject.Find ("GameControlObject").GetComponent <GameManagerScript>().MULTIPLIER;
		}
		bool canCheck = true;
		// Once the window is full, the oldest entry is dropped before the newest is added, so
		// index 0 holds the position from nine frames earlier. If x is the same across that span,
		// the box is at rest: dragged is cleared, and canCheck stops the check below from setting
		// it again this frame.
		if(prevPositions.Count >= 10)
		{
			prevPositions.RemoveAt(0);
			prevPositions.Add(gameObject.transform.localPosition);
			if(prevPositions[prevPositions.Count - 1].x > prevPositions[0].x || prevPositions[prevPositions.Count - 1].x < prevPositions[0].x)
			{
				
			}else{
				dragged = false;
				canCheck = false;
			}
		}else{
			prevPositions.Add(gameObject.transform.localPosition);
		}
		if(gameObject.transform.localPosition.x != firstPosition.x && canCheck)
		{
			dragged = true;
		}
		// Beyond 0.14 units on either side the box is released. With firstPosition.x 0, x 0.2 and
		// MULTIPLIER 1, it gains 0.5 every frame until a wall collision destroys it.
		if(gameObject.transform.localPosition.x > firstPosition.x + 0.14f)
		{
			gameObject.transform.localPosition += new Vector3(0.5f * MULTIPLIER,0,0);
		}else if(gameObject.transform.localPosition.x < firstPosition.x - 0.14f){
			gameObject.transform.localPosition -= new Vector3(0.5f * MULTIPLIER,0,0);
		}
	}


	void OnCollisionEnter2D(Collision2D collision)
	{
		// Worth two points while the manager's doublePointText is active, otherwise one.
		int points = isGameScreen && GameObject.Find ("GameControlObject").GetComponent<GameManagerScript> ().doublePointText.activeSelf ? 2 : 1;
		if(collision.gameObject.name == "LeftWall")
		{
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().playFalseHit();
			// The score text is parsed as an integer, and the stored high score is only ever
			// raised.
			if(PlayerPrefs.GetInt("rgbHighScore") < int.Parse(scoreText.text)){
				PlayerPrefs.SetInt("rgbHighScore", int.Parse(scoreText.text));
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().decreaseRight();
			Destroy(gameObject);
		}else if(collision.gameObject.name == "RightWall"){
			GameObject particles = GameObject.Find ("GameControlObject").GetComponent <Constants>().particleSystem;
			particles.transform.position = new Vector3(2.8f * MULTIPLIER, gameObject.transform.position.y, -1);
			particles.transform.rotation = Quaternion.AngleAxis(270, Vector3.up);
			particles.GetComponent<ParticleSystem>().startColor = Color.green;
			particles.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().playTrueHit();
			collision.gameObject.GetComponent<MeshRenderer>().material.color = new Color32 (0,170,0,255);
			scoreText.text = (int.Parse(scoreText.text) + points).ToString();
			Destroy (gameObject);
			GameObject.Find ("ScoreText").GetComponent<Text>().color = new Color32 (0, 170, 0, 255);
		}else if(collision.gameObject.name == "BottomWall")
		{
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().playFalseHit();
			if(PlayerPrefs.GetInt("rgbHighScore") < int.Parse(scoreText.text)){
				PlayerPrefs.SetInt("rgbHighScore", int.Parse(scoreText.text));
			}
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().decreaseRight();
			Destroy(gameObject);
		}else if(collision.gameObject.name.StartsWith("red_heart"))
		{
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().playTrueHit();
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().increaseRight();
			Destroy(collision.gameObject);
			Destroy(gameObject);
		}
		
		// Runs after every collision, whether or not a wall or heart matched. The manager's
		// coroutineStartup is called once for each Instruction object found.
		GameObject[] instructions = GameObject.FindGameObjectsWithTag("Instruction");
		foreach (GameObject ins in instructions)
		{
			Destroy(ins);
			GameObject.Find ("GameControlObject").GetComponent<GameManagerScript>().coroutineStartup();
			
			PlayerPrefs.SetString("greenInsShowed", "true");
			if(GameObject.Find("GreenText") != null){
				GameObject.Find("GreenText").SetActive(false);
			}
		}
	}
}	
