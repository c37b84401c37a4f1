using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Start-up scene that replaces itself with "Menu" at once.
/// </summary>
public class SceneRooter : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		SceneManager.LoadScene ("Menu");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
