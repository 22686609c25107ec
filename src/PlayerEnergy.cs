/*
 * Holds the player's energy and copies each change to a slider; CheckEnergy caps it at 100 every 3
 * seconds after a 5-second delay.
 */
using UnityEngine;

public class PlayerEnergy : MonoBehaviour 
{
	public int Energy;
	public int StartEnergy = 100;
	public UnityEngine.UI.Slider EnergySlider;

	GameObject player;

	void Start () 
	{
		Energy = StartEnergy;
		InvokeRepeating("CheckEnergy",5,3);
		player = GameObject.FindGameObjectWithTag("Player");
	}

	public void EnergyDecrease (int amount) 
	{
		Energy -= amount;
		EnergySlider.value = Energy;
	}

	public void EnergyIncrease(int amount)
	{
		Energy += amount;
		EnergySlider.value = Energy;
	}

	void CheckEnergy ()
	{
		if (Energy > 100)
		{
			Energy = 100;
		}
	}

	void Update () 
	{
		// Runs each frame, so Deactivate on the player's Col is called again every frame while
		// energy stays at or below zero.
		if (Energy <= 0)
		{
			player.GetComponent<Col>().Deactivate();
		}
	}
}
