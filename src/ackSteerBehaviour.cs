/*
 * Turns one front wheel about Z on each physics step, taking input from the steering-wheel
 * object's clamped value or from the Horizontal axis. FixedUpdate first recomputes the inner and
 * outer Ackermann limits from the wheel and axle spacing. steeringWheelBehaviour then adds to the
 * rotation and clamps it to one limit, chosen by steer direction and isleftWheel. With no input,
 * it returns the rotation toward zero. A blinker object, when found, is shown while steering.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody2D))]
public class ackSteerBehaviour : MonoBehaviour {
	
    public float maxSpeed = 100.0f;
	public float steerAngle = 20.0f;
	
	public bool isleftWheel;
    public float distanceBetweenWheels;
	public float distanceBetweenAxes;
		
	private float _ackermannAngleInterior;
	private float _ackermannAngleExternal;
	private float _zRotation;

    private Rigidbody2D _rigidbody;

	private steeringWheel _inputSteer;
    private GameObject _steerWheelInput;

	private GameObject _carblinker;

    void Start ()
    {
        _steerWheelInput = GameObject.Find("steerwheel");
        _carblinker = GameObject.Find("carblinker");

        if (_steerWheelInput != null)
        {
	        _inputSteer = _steerWheelInput.transform.GetComponent<steeringWheel>();
        }

        _rigidbody = GetComponent<Rigidbody2D>();
	}

    private void FixedUpdate()
    {
        ackermannSteeringAngle();
        steeringWheelBehaviour();
    }

    void steeringWheelBehaviour()
    {
        var input = _inputSteer != null ? _inputSteer.GetClampedValue() : Input.GetAxis("Horizontal");
        // Step per physics tick; for example, steerAngle 20 with a 0.02 s step gives 0.4 degrees.
        float steering = steerAngle * Time.deltaTime;

        // Positive input lowers _zRotation, so steering one way gives a negative local Z angle.
        _zRotation -= input * steering;

        if (input > 0.01f)
        {
            if (_carblinker != null)
            {
                _carblinker.SetActive(true);
            }

            if (!isleftWheel)
            {
                _zRotation = ClampAngle(_zRotation, -_ackermannAngleInterior, _ackermannAngleInterior, 0);
            }
            else
            {
                _zRotation = ClampAngle(_zRotation, -_ackermannAngleExternal, _ackermannAngleExternal, 0);
            }
        }
        else if (input < -0.01f)
        {
            if (_carblinker != null)
            {
                _carblinker.SetActive(true);
            }

            if (isleftWheel)
            {
                _zRotation = ClampAngle(_zRotation, -_ackermannAngleInterior, _ackermannAngleInterior, 0);
            }
            else
            {
                _zRotation = ClampAngle(_zRotation, -_ackermannAngleExternal, _ackermannAngleExternal, 0);
            }
        }
        else
        {
            if (_carblinker != null)
            {
                _carblinker.SetActive(false);
            }

            // The wheel moves back one step per tick and snaps to 0 once less than a step remains,
            // so it cannot overshoot zero.
            if (Mathf.Abs(steering) > Mathf.Abs(_zRotation))
            {
                _zRotation = 0;
            }
            else if (_zRotation > 0)
            {
                _zRotation -= steering;
            }
            else
            {
                _zRotation += steering;
            }
        }
        // When the wheel is straight, its body takes on the root body's velocity.
        if (Mathf.Approximately(0.0f, _zRotation))
        {
            _rigidbody.velocity = transform.root.GetComponent<Rigidbody2D>().velocity;
        }
        transform.localRotation = Quaternion.AngleAxis(_zRotation, Vector3.forward);

    }

	//Calcula ângulo ideal para cada roda 
    void ackermannSteeringAngle()
    {
        float l = distanceBetweenAxes;
        // The limits assume a turning radius of 1.5 times the axle distance; for example, axes 2
        // and wheels 1 give atan(2/2.5) ≈ 38.7° inner and atan(2/3.5) ≈ 29.7° outer.
        _ackermannAngleInterior = Mathf.Atan(l / (1.5f * l - distanceBetweenWheels / 2)) * Mathf.Rad2Deg;
        _ackermannAngleExternal = Mathf.Atan(l / (1.5f * l + distanceBetweenWheels / 2)) * Mathf.Rad2Deg;
    }

    //http://wiki.unity3d.com/index.php?title=RotationRestraint
    float ClampAngle(float angle, float min, float max, float offset)
    {
        float result = angle;
        float amax = max + offset;
        float amin = min + offset;
        // With offset 0 and limits below 90, this branch is skipped. An angle in (270, 360] with a
        // negative min is shifted down by 360 before clamping.
        if (amax > 360.0f)
        {
            if (angle >= 0 && angle < 90 && angle > max)
            {
                angle = amax;
            }
            else if (angle <= 360 && angle > 270 && angle < amin)
            {
                angle = amin;
            }
        }
        else if (amin < 0.0f && angle <= 360 && angle > 270)
        {
            angle -= 360.0f;
        }
        result = Mathf.Clamp(angle, amin, amax);

        return result;
    }

}
