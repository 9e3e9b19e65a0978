using UnityEngine;

public class carTrailerBehaviour : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D other)
	{
		//envia o evento para o colllider pai, caso aconteca um colision,
		//a colisao so executa no trailer caso o collider nao esteja na hierarquia
		if (other.tag == "enemy")
        {
			// Enemy hits are passed on to the parent's OnTriggerEnter2D, so a crash on the trailer
			// counts as a crash of the car.
			transform.parent.gameObject.SendMessage("OnTriggerEnter2D", other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
