using UnityEngine;

/// <summary>
/// The camera of every scene. Once the run starts it follows the main car at the offset it had, its
/// orthographic size eases toward targetSize at zoomSpeed, and it draws the fade between scenes.
/// </summary>
public class cameraScript : MonoBehaviour {

	public float targetSize = 10;
	public float zoomSpeed = 1;
	public Texture2D fadeTexture;
	public float fadeTime = 0.8f;

	Transform mainCar;
	Vector3 offset;
	bool followCar;
	int fadeDir;
	float alpha;

	void Update () {
		if (followCar) {
			transform.position = mainCar.position + offset;
		}
		Camera cam = GetComponent<Camera>();
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, targetSize, Time.deltaTime * zoomSpeed);
	}

	public void startGame () {
		mainCar = GameObject.FindGameObjectWithTag("mainCar").transform;
		offset = transform.position - mainCar.position;
		followCar = true;
	}

	public void stopMovement () {
		followCar = false;
	}

	/// <summary>
	/// 1 fades the screen to black, -1 back. Returns the fade's length in seconds, which the callers
	/// wait before loading the next scene.
	/// </summary>
	public float BeginFade (int direction) {
		fadeDir = direction;
		return fadeTime;
	}

	void OnGUI () {
		alpha = Mathf.Clamp01(alpha + fadeDir * Time.deltaTime / fadeTime);
		if (alpha > 0) {
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			GUI.color = Color.white;
		}
	}
}
