using UnityEngine;

public class TerrainMovement : MonoBehaviour {

	public float TerrainSpeed = -10;
	public float TouchSpeedLimiter = -25;
	public float TerrainTouchSpeed;

	private Vector3 RestartPosition;

	private Vector3 Velocity;

	private bool PlayerTouchedScreen;

	// Use this for initialization
	void Start () {

		// Restart position for the terrain
		RestartPosition = new Vector3  (transform.position.x, transform.position.y, 323.4f);

		Velocity = new Vector3 (0, 0, TerrainSpeed);

		// Adding the listener for the player touching the screen 
		NotificationCenter.defaultCenter.addListener(OnTouchedScreenAccel, NotificationType.OnTouchedScreenAccel);

		// Adding the listener to increase the game's difficulty
		NotificationCenter.defaultCenter.addListener(OnSpeedUp, NotificationType.OnSpeedUp);

	}

	void OnDestroy () {

		NotificationCenter.defaultCenter.removeListener(OnTouchedScreenAccel, NotificationType.OnTouchedScreenAccel);
		NotificationCenter.defaultCenter.removeListener(OnSpeedUp, NotificationType.OnSpeedUp);

	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Velocity * Time.deltaTime);

		if (transform.position.z < -150) {
			transform.position = RestartPosition;

			// Setting a randon rotation per run
			transform.Rotate (Vector3.up, Random.value, Space.Self);
		}

		// Senting the acceleration speed to the terrain
		if (PlayerTouchedScreen) {
			if (TouchSpeedLimiter < TerrainTouchSpeed) {
				TerrainTouchSpeed = TouchSpeedLimiter;
			}

			Velocity.z = TerrainTouchSpeed;
		} else {
			Velocity.z = TerrainSpeed;
		}
	
	}

	// Player pressed the screen
	void OnTouchedScreenAccel(Notification note) {

		BoolNotification boolMessage = note as BoolNotification;

		PlayerTouchedScreen = boolMessage.varBool;

	}

	// Game difficulty increased
	void OnSpeedUp(Notification note) {

		FloatNotification floatMessage = note as FloatNotification;

		TerrainSpeed -= floatMessage.varFloat;

		if (TerrainSpeed <= TouchSpeedLimiter) {
			TouchSpeedLimiter -= floatMessage.varFloat;
		}

	}

}
