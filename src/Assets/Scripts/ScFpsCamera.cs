/*
 * Drives the main camera as a first-person view. Update turns it from the mouse axes unless
 * LockedCamera is set, while other scripts call the height methods each frame for head-bob,
 * crouching and standing. Heights are measured against the camera position captured in Start.
 * Headbob subtracts the offset stored on its previous call before adding a new sine-based one, so
 * the bob does not build up over repeated calls.
 */
using UnityEngine;

public class ScFpsCamera : MonoBehaviour {

	public float SensitivityX = 3;
	public float SensitivityY = 3;
	public Vector2 MinMaxY = new Vector2(-60, 60);
	float rotationY = 0;

	public bool LockedCamera;

	float RelPosVarY;
	float RelPosVarX;

	public float HeadbobSensitivityY;
	public float HeadbobSpeedY;

	public float HeadbobSensitivityX;
	public float HeadbobSpeedX;

	float oldRelX, oldRelY;

	Vector3 RelPos = Vector3.zero;

	Vector3 CameraStartPos;

	public float SneakHeight;
	public float StandSpeed;

	public float RunningSense;
	public float RunningSpeed;

	float yVel;

	public float InventoryLookDownSpeed;
	public float OtherInventoryLookDownSpeed;

	float oldRot;

	// Use this for initialization
	void Start () {
		CameraStartPos = Camera.main.transform.position;
		Camera.main.transparencySortMode = TransparencySortMode.Orthographic;
	}
	float timer;
	// Update is called once per frame
	void Update () {
		if(LockedCamera == false)
		{
			float r = Camera.main.transform.localEulerAngles.y + Input.GetAxis ("Mouse X") * SensitivityX;
			
			// Pitch is accumulated in rotationY rather than read back from localEulerAngles,
			// because that x angle wraps into 0..360 and would break the clamp. Moving the mouse
			// up lowers rotationY and tilts the view up.
			rotationY -= Input.GetAxis ("Mouse Y") * SensitivityY;
			rotationY = Mathf.Clamp (rotationY, MinMaxY.x, MinMaxY.y);

			Camera.main.transform.localEulerAngles = new Vector3(rotationY,r, 0);

		}
	}
	public void SetLockedCamera(bool newState){
		LockedCamera = newState;
	}
	public void Headbob(bool running){
		transform.position = new Vector3(transform.position.x, transform.position.y - oldRelY, transform.position.z - oldRelX);
		
		float x = 0;
		float y = 0;
		
		if(running == true){
			
			x = Mathf.Sin(RelPosVarY) * HeadbobSensitivityY * RunningSense;
			y = Mathf.Sin(-RelPosVarX) * HeadbobSensitivityX * RunningSense;
			
			RelPosVarY += HeadbobSpeedY * RunningSpeed;
			RelPosVarX += HeadbobSpeedX *RunningSpeed;
			
		}else{
			x = Mathf.Sin(RelPosVarY) * HeadbobSensitivityY;
			y = Mathf.Sin(-RelPosVarX) * HeadbobSensitivityX;
			
			RelPosVarY += HeadbobSpeedY;
			RelPosVarX += HeadbobSpeedX;
		}
		
		// The first sine is applied on world y and the second on z, and both are stored so the
		// next call can remove them.
		RelPos = new Vector3(0, x, y);
		
		oldRelY = x;
		oldRelX = y;
		
		Camera.main.transform.position += RelPos;
		
	}
	
	public void HeadbobReset(){
		float newY = Mathf.SmoothDamp(transform.position.y, CameraStartPos.y, ref yVel, 6f); 
		Camera.main.transform.position = new Vector3(transform.position.x,  newY , transform.position.z);
	}
	
	public void Sneak(){
		// StandSpeed is the SmoothStep factor, so each call covers part of the way to the target.
		// For example, from y 2 toward 1.5 with 0.5, the camera lands at 1.75.
		Camera.main.transform.position = new Vector3(transform.position.x, Mathf.SmoothStep(transform.position.y, CameraStartPos.y - SneakHeight, StandSpeed), transform.position.z);		
	}
	
	public void Run(){
		Camera.main.transform.position = new Vector3(transform.position.x, Mathf.SmoothStep(transform.position.y, CameraStartPos.y, StandSpeed), transform.position.z);		
	}
	
	public void Walk(){
		Camera.main.transform.position = new Vector3(transform.position.x, Mathf.SmoothStep(transform.position.y, CameraStartPos.y, StandSpeed), transform.position.z);		
	}
}
