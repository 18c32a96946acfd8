using UnityEngine;

/// <summary>
/// The menu's ship models ("modelController"). Shows the ship just bought or equipped, and
/// equipping stores the ship index (0 to 3) in "EquippedShip" for the game to read.
/// </summary>
public class ShipUpgradeController : MonoBehaviour {

	/// <summary>
	/// One model per ship, indexed like "EquippedShip": 0 the starter ship, 1 A, 2 B, 3 C.
	/// </summary>
	public GameObject[] models;

	/// <summary>
	/// Called after a purchase; "BulletLevel" counts ships bought in order, so it is the index of
	/// the ship just bought.
	/// </summary>
	public void SwitchModel () {
		ShowModel(PlayerPrefs.GetInt("BulletLevel"));
	}

	public void EquipShip0 () {
		Equip(0);
	}

	public void EquipShipA () {
		Equip(1);
	}

	public void EquipShipB () {
		Equip(2);
	}

	public void EquipShipC () {
		Equip(3);
	}

	void Equip (int ship) {
		PlayerPrefs.SetInt("EquippedShip", ship);
		PlayerPrefs.Save();
		ShowModel(ship);
	}

	/// <summary>
	/// Activates models[i] and deactivates the others.
	/// </summary>
	void ShowModel (int i) {
		for (int m = 0; m < models.Length; m++) {
			models[m].SetActive(m == i);
		}
	}
}
