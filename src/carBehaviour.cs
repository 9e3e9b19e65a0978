using UnityEngine;

public class carBehaviour : MonoBehaviour 
{
	private const int randomRange = 1000;
	public Sprite[] chasisStyle;
	public AudioClip[] crashSound;
	private bool _carIsCrashed;
	private bool _canCrash;
	
	void Start()
    {
		_canCrash = true;
	}
	
	void OnEnable()
    {
		//define uma sprite aleatoria para o chasis do carro
		if (chasisStyle.Length > 0)
        {
			// A random chassis sprite is chosen every time the car is enabled.
			transform.GetComponent<SpriteRenderer>().sprite = chasisStyle[randomArrayIndex(chasisStyle.Length)];
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
    {
		// _canCrash lets a crash be handled only once; later enemy contacts play no sound or shake.
		if (other.tag == "enemy" && _canCrash)
        {
			//executa shake na camera quando bate em outro carro
			Camera.main.SendMessage ("OnShake", null, SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint (crashSound[randomArrayIndex(crashSound.Length)], transform.position);
			_carIsCrashed = true;
			_canCrash = false;
		}
	}
	
	public int randomArrayIndex(int length)
    {
		//Returns a random index
		int rand = UnityEngine.Random.Range(0, randomRange);
		// The index is a draw from 0 to 999 taken modulo length, so length must be greater than
		// zero. An empty crashSound array therefore fails on a crash.
		return rand % length;
	}
	
	public bool isCrashed
    {
		get { return _carIsCrashed; }
	}
}
