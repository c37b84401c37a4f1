using UnityEngine;

/// <summary>
/// Scene objects shared by the pieces, found on GameControlObject.
/// </summary>
public class Constants : MonoBehaviour
{
	public GameObject particleSystem;
}
