/*
 * Only carries a public flag, B_Cinematic1, for other objects to read or set.
 */
using UnityEngine;

public class CinematicController : MonoBehaviour {

	public bool B_Cinematic1;
}
