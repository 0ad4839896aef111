/*
 * Moves the camera in three ways: a horizontal glide to a target x, a random shake that fades out,
 * and a coroutine that eases the orthographic camera back to a set size and to the origin. Update
 * runs both the glide and the shake from a flag and an intensity that the public methods set, so
 * callers only start or stop them. Each scene is 48 units wide. The ScreenSize string read in
 * Awake picks the letterbox bar offsets and the zoom targets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraAnimation : MonoBehaviour {

	public Camera MainCamera;
	public GameObject TopBar;
	public GameObject BtmBar;
	/// <summary>
	/// SmoothDamp velocity is shared by the glide in Update and the camera slide in ReturnGamePlay.
	/// </summary>
	protected Vector3 velocity = Vector3.zero;
	Vector3 originPosition;
	Quaternion originRotation;
	float shake_decay;
	float shake_intensity;
	protected float _size;
	float CameraXPosition;
	float CameraSpeed = 1f;
	bool B_nextscene;
	protected string ScreenSize;
	
	public void MoveNextScene(int SceneNumber)
	{
		// Scene index times 48: scene 2 targets x = 96.
		CameraXPosition = SceneNumber * 48;
		CameraSpeed = 1f;
		B_nextscene = true;
	}

	public void MoveNextSceneHardcode(float XPosition)
	{
		CameraXPosition = XPosition;
		CameraSpeed = 1f;
		B_nextscene = true;
	}

	public void MoveNextSceneHardcode(float XPosition, float cameraspeed)
	{
		CameraXPosition = XPosition;
		CameraSpeed = cameraspeed;
		B_nextscene = true;
	}
	
	void Awake()
	{
		ScreenSize = PlayerPrefs.GetString ("ScreenSize");
	}
	
	protected virtual void Start () {
	}

	
	// Update is called once per frame
	protected virtual void Update () {
		// Each frame offsets from the saved pose and then drops intensity by shake_decay: Shake
		// (0.1 less 0.01 a frame) lasts about 10 frames and Earthquake (0.5) about 50.
		if(shake_intensity > 0)
		{
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .05f,
				0f, 
				0f,
				originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .01f);
			shake_intensity -= shake_decay;
		}

		if(B_nextscene)
		transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(CameraXPosition,transform.localPosition.y,transform.localPosition.z), ref velocity, CameraSpeed);
		// This test runs every frame, even when no glide is active, and clears the flag once
		// within 0.1 of the target.
		if(Mathf.Abs(transform.localPosition.x - CameraXPosition) <= 0.1f)
		{
			B_nextscene = false;
		}
	}

	public void ForceNextSceneStop()
	{
		B_nextscene = false;
	}
	
	public void Shake()
	{
		// Saves the current pose as the centre that Update jitters around and that StopShake
		// restores.
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .1f;
		shake_decay = 0.01f;
	}

	public void StopShake()
	{
		// A shake cut short puts the camera back on the pose it started from.
		if(shake_intensity > 0)
		{
			transform.position = originPosition;
			transform.rotation = originRotation;
		}
		shake_intensity = 0f;
	}

	public void Earthquake()
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .5f;
		shake_decay = 0.01f;
	}

	public void StartCinematic()
	{
		// 16:9 moves the bars to ±13 here and to ±16 in EndCinematic; any other value uses ±16 and
		// ±20, each over one second.
		if(ScreenSize == "16:9")
		{
			LeanTween.moveLocalY(TopBar,13,1);
			LeanTween.moveLocalY(BtmBar,-13,1);
		}
		else 
		{
			LeanTween.moveLocalY(TopBar,16,1);
			LeanTween.moveLocalY(BtmBar,-16,1);
		}
	}

	public void EndCinematic()
	{
		if(ScreenSize == "16:9")
		{
			LeanTween.moveLocalY(TopBar,16,1);
			LeanTween.moveLocalY(BtmBar,-16,1);
		}
		else 
		{
			LeanTween.moveLocalY(TopBar,20,1);
			LeanTween.moveLocalY(BtmBar,-20,1);
		}
	}
	
	/// <summary>
	/// Each loop targets a size just past its bound (13.45 against 13.44, 16 against 15.9) so
	/// SmoothDamp crosses the bound and the loop ends; any other ScreenSize returns at once.
	/// </summary>
	protected IEnumerator ReturnGamePlay()
	{
		if(ScreenSize == "16:9")
		{
			while(MainCamera.orthographicSize < 13.44f)
			{
				MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,13.45f, ref _size, 1.5f);
				MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0f,0f,0f), ref velocity, 1.5f);
				yield return null;
			}
		}
		else if(ScreenSize == "4:3")
		{
			while(MainCamera.orthographicSize < 15.9f)
			{
				MainCamera.orthographicSize = Mathf.SmoothDamp(MainCamera.orthographicSize,16f, ref _size, 1.5f);
				MainCamera.transform.localPosition = Vector3.SmoothDamp(MainCamera.transform.localPosition, new Vector3(0f,0f,0f), ref velocity, 1.5f);
				yield return null;
			}
		}
	}
}
