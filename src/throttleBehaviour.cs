using UnityEngine;

//pedal na tela: acelerador (valor positivo) ou freio (valor negativo)
public class throttleBehaviour : MonoBehaviour
{
	public float pedalValue = 1;
	public float speed;

	void OnMouseDown()
	{
		speed = pedalValue;
	}

	void OnMouseUp()
	{
		speed = 0;
	}
}
