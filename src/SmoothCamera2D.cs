using UnityEngine;

public class SmoothCamera2D : MonoBehaviour 
{
	public Transform target;
	public float dampTime = .15f;
	public float unitsPerPixel = 64;
	public Vector2 boundarySize = new Vector2 (32.0f,24.0f);
	public Vector2 limitsOnX = Vector2.zero;
	public Vector2 limitsOnY = Vector2.zero;
	public Vector2 limitsOnZ = Vector2.zero;
	
	private Vector3 _velocity = Vector3.zero;

	void Update () {

		if (target) {
			
			//get target in viewport coordinates
			Vector3 point = Camera.main.WorldToViewportPoint (target.position);
			//compute delta
			Vector3 delta = target.position - Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0.5f, point.z));
			//calculate final position
			Vector3 destination = transform.position + delta;
			//smooth damp position for camera movement
			transform.position = Vector3.SmoothDamp (transform.position, destination, ref _velocity, dampTime);
		

			// calculate left and right limits on x axis
			limitsOnX.x = ((Camera.main.orthographicSize) * Screen.width) / Screen.height;
			limitsOnX.y = boundarySize.x-limitsOnX.x;
		
			//clamp camera to screen limits on each axis
			transform.position = new Vector3(Mathf.Clamp(transform.position.x,limitsOnX.x,limitsOnX.y),
			                                 Mathf.Clamp(transform.position.y,limitsOnY.x,limitsOnY.y),
											 Mathf.Clamp(transform.position.z,limitsOnZ.x,limitsOnZ.y));
		}
    
	}	

}
