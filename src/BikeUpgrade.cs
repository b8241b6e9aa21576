using UnityEngine;

/// <summary>
/// On the player: the bike and outfit chosen on the upgrade page (1-based). Only the chosen bike
/// is kept active, before any bike starts, and it wears the chosen textures.
/// </summary>
public class BikeUpgrade : MonoBehaviour {

	public static int current_bike = 1, current_jacket = 1, current_helmet = 1, current_pant = 1;
	public GameObject[] bikes;
	public Texture[] helmetTextures, jacketTextures, pantTextures;

	void Awake () {
		for (int i = 0; i < bikes.Length; i++) {
			bikes [i].SetActive (i == current_bike - 1);
		}
		RBike bike = bikes [current_bike - 1].GetComponent<RBike> ();
		bike.SetHelmetTexture (helmetTextures [current_helmet - 1]);
		bike.SetCharJacketTexture (jacketTextures [current_jacket - 1]);
		bike.SetCharPantTexture (pantTextures [current_pant - 1]);
	}
}
