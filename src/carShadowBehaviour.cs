using UnityEngine;

public class carShadowBehaviour : MonoBehaviour 
{
	public Vector2 shadowLimits = new Vector2(-.1f, .1f);
	public float speedShadow = .1f;
	
	private Rigidbody2D _rigidbody;
	private float posX, posY;
	
	void Start ()
    {
		//acesso ao rigidbody do carro
		_rigidbody = transform.parent.GetComponent<Rigidbody2D>();		
	}
	
	void Update ()
    {
		//o movimento da sombra donsiste em mover um pouco na direção contrária em relação ao movimento do carro
		posX += -Mathf.Sign(_rigidbody.velocity.x) * Mathf.Clamp(_rigidbody.velocity.magnitude / 10.0f, 0, 1) * speedShadow * Time.deltaTime;
		posY += -Mathf.Sign(_rigidbody.velocity.y) * Mathf.Clamp(_rigidbody.velocity.magnitude / 10.0f, 0, 1) * speedShadow * Time.deltaTime;
		
		// Both axes share one offset range, so the shadow stays within a small square around the
		// car.
		posX = Mathf.Clamp(posX, shadowLimits.x, shadowLimits.y);
		posY = Mathf.Clamp(posY, shadowLimits.x, shadowLimits.y);
		
		transform.localPosition = new Vector3(posX, posY, transform.localPosition.z);
	}
}
