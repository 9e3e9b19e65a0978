/*
 * Drives a car's Rigidbody2D from pedal objects, or from the Vertical axis when those objects are
 * absent, and sets the engine audio from the resulting speed. Start looks up the pedal, audio and
 * gearbox objects by name once. Each frame, Update uses the gearbox model if a gearbox was found
 * and the plain model otherwise. Both models push along transform.right, cap the velocity, store
 * speed and then call engineSound.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class ackMotorBehaviour : MonoBehaviour
{

    public float maxSpeed = 100;
    public float maxSpeedBackward = 50;

    public float forwardAcceleration = 1500.0f;
    public float backwardAcceleration = 1000.0f;

    public Vector2 volumeThrottleRange = new Vector2(0.25f, 0.35f);
    public Vector2 pitchThrottleRange = new Vector2(0.5f, 0.6f);
    public float maxThrottlePitch = 2;
    public float speedGearChange = 5;
    /// <summary>
    /// Drag added per second while braking in gearbox mode; it builds up until the brake is
    /// released.
    /// </summary>
    public float breakDrag = 10;
    
    private float speed;

    private GameObject _inputThrottlePedal;
    private GameObject _inputBreakPedal;
    private Rigidbody2D _rigidbody;

    private GameObject _audioEngine;
    private float _throttlePitch;
    private int _gear;
    private GameObject _gearBox;

    private float _startDrag;

    void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
        _startDrag = _rigidbody.drag;

        _inputThrottlePedal = GameObject.Find("throttle");
        _inputBreakPedal = GameObject.Find("brake");
        _audioEngine = GameObject.Find("audio_throttle");
        _gearBox = GameObject.Find("gearbox");

        if (_audioEngine != null)
        {
            _throttlePitch = _audioEngine.GetComponent<AudioSource>().pitch;
        }
    }

    void Update()
    {
        motorBehaviour();
    }

    void motorBehaviour()
    {
        if (_gearBox != null)
        {
            motorWithGearbox();
        }          
        else
        {
            motorWithoutGearbox();
        }
        
    }

    void motorWithGearbox()
    {
        // gearFlag selects forward (1) or reverse (-1); in reverse, the throttle pushes backward
        // and the cap is maxSpeedBackward instead of maxSpeed.
        var direction = _gearBox.GetComponent<gearBehaviour>().gearFlag ? 1f : -1f;
        var axis = _inputThrottlePedal != null ? _inputThrottlePedal.GetComponent<throttleBehaviour>().speed : Input.GetAxis("Vertical");
        var brake = _inputBreakPedal != null ? _inputBreakPedal.GetComponent<throttleBehaviour>().speed : Input.GetAxis("Vertical");
        
        if (axis > 0.01f)
        {
            if (direction < 0)
            {
                _rigidbody.AddForce(transform.right * -backwardAcceleration * Time.deltaTime);
                _rigidbody.velocity = Vector2.ClampMagnitude(_rigidbody.velocity, maxSpeedBackward);
            }
            else
            {
                _rigidbody.AddForce(transform.right * forwardAcceleration * Time.deltaTime * direction);
                _rigidbody.velocity = Vector2.ClampMagnitude(_rigidbody.velocity, maxSpeed);
            }
        }

        // Braking counts only below -0.01; for example, breakDrag 10 at 60 fps adds about 0.167
        // drag per frame, and _startDrag is restored as soon as braking stops.
        if (brake < -0.01f)
        {
            _rigidbody.drag += breakDrag * Time.deltaTime;
        } else
        {
            _rigidbody.drag = _startDrag;
        }

        speed = _rigidbody.velocity.magnitude;
        engineSound(axis, speedGearChange);
    }

    void motorWithoutGearbox()
    {
        var accelInput = _inputThrottlePedal != null ? _inputThrottlePedal.GetComponent<throttleBehaviour>().speed : Input.GetAxis("Vertical");
        var brakeInput = _inputBreakPedal != null ? _inputBreakPedal.GetComponent<throttleBehaviour>().speed : Input.GetAxis("Vertical");
        
        if (accelInput > 0.01f)
        {
            _rigidbody.AddForce(transform.right * forwardAcceleration * Time.deltaTime);
            _rigidbody.velocity = Vector2.ClampMagnitude(_rigidbody.velocity, maxSpeed);
        }
        else if (brakeInput < -0.01f)
        {
            _rigidbody.AddForce(transform.right * -backwardAcceleration * Time.deltaTime);
            _rigidbody.velocity = Vector2.ClampMagnitude(_rigidbody.velocity, maxSpeedBackward);
        }

        // Clamping to length 0 sets a near-zero velocity to exactly zero.
        if (Mathf.Approximately(0.0f, _rigidbody.velocity.magnitude))
        {
            _rigidbody.velocity = Vector2.ClampMagnitude(_rigidbody.velocity, 0.0f);
        }

        speed = _rigidbody.velocity.magnitude;
        engineSound(accelInput, speedGearChange);
    }

    void engineSound(float value, float gRange)
    {
        // The base pitch is drawn again on every call, and modify is the room left up to
        // maxThrottlePitch.
        _throttlePitch = Random.Range(pitchThrottleRange.x, pitchThrottleRange.y);
        var modify = maxThrottlePitch - _throttlePitch;

        // The gear step runs when speed is within 0.01 of a multiple of gRange or has reached the
        // top of the current band. For example, with gRange 5, gear 0 and speed 5.2, the test 5 <=
        // 5.2 holds and the gear becomes 1.
        if (speed % gRange <= 0.01f || (gRange * (_gear + 1)) <= speed)
        {
            float vol = Random.Range(volumeThrottleRange.x, volumeThrottleRange.y);

            if (_audioEngine != null)
            {
                _audioEngine.GetComponent<AudioSource>().volume = vol;
            }

            _gear = (int)(speed / gRange);
            
            if (_gear > 0)
            {
                if (_audioEngine != null)
                {
                    _audioEngine.GetComponent<AudioSource>().pitch = _throttlePitch + (modify / 2);
                }                    
            }
            else
            {
                if (_audioEngine != null)
                {
                    _audioEngine.GetComponent<AudioSource>().pitch = _throttlePitch;
                }                    
            }
        }

        if (_audioEngine != null)
        {
            // Pitch rises linearly from the base toward maxThrottlePitch across the current band
            // and overwrites any pitch set above. For example, base 0.5, max 2, gRange 5, gear 1
            // and speed 5 give 0.5 + 1.5/10*5 = 1.25.
            _audioEngine.GetComponent<AudioSource>().pitch = Mathf.Clamp(_throttlePitch + modify / (gRange * (_gear + 1)) * speed, _throttlePitch, maxThrottlePitch);
        }
            
    }

}
