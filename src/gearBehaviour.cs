using UnityEngine;

//cambio na tela: cada toque troca entre frente (true) e re
public class gearBehaviour : MonoBehaviour
{
	public bool gearFlag = true;

	void OnMouseDown()
	{
		gearFlag = !gearFlag;
	}
}
