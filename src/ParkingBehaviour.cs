using UnityEngine;

using achievement_system;

[RequireComponent(typeof(achievement))]
public class parkingBehaviour : MonoBehaviour
{
	private amountReachedFilter _filter;
	public int targetWheels = 4;

	void Start()
    {

	}

	void OnEnable()
    {
		// A new filter is made each time the object is enabled, so the wheel count starts again
		// from zero.
		_filter = new amountReachedFilter();
		_filter.target = targetWheels;
		transform.GetComponent<achievement>().filter = _filter;
	}

	public int wheels 
	{
		get { return (int)_filter.value; }
		set { _filter.value = value; }
	}

	//detecta a entrada de cada roda do carro no estacionamento
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "wheel")
        {
		   // Each wheel collider that enters adds one, and the achievement filter fires when the
		   // count reaches targetWheels.
		   wheels++;
			print("level completed");
		}
	}

	//detecta a saida de cada roda do carro no estacionamento
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "wheel")
        {
			// The count never drops below zero, even if a wheel leaves before it was counted.
			if (wheels > 0)
            {
				wheels--;
			}
			print ("tyre out of range");
		}
	}
}
