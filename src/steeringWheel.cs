using UnityEngine;

//volante na tela: gira ao arrastar e volta ao centro quando solto
public class steeringWheel : MonoBehaviour
{
	public float maxAngle = 90;
	private float _angle;

	void OnMouseDrag()
	{
		// Dragging right turns the wheel clockwise, which is a negative angle about z.
		_angle = Mathf.Clamp(_angle - Input.GetAxis("Mouse X"), -maxAngle, maxAngle);
		transform.localRotation = Quaternion.AngleAxis(_angle, Vector3.forward);
	}

	void OnMouseUp()
	{
		_angle = 0;
		transform.localRotation = Quaternion.AngleAxis(_angle, Vector3.forward);
	}

	public float GetClampedValue()
	{
		return -_angle / maxAngle;
	}
}
