using UnityEngine;

/// <summary>
/// On "Helmetobj": the rider's materials 0-3 (helmet, jersey, pack, trousers) show the tapped item
/// (View...) or the one bought (Change...).
/// </summary>
public class Helmetchange : MonoBehaviour {

	void show (int slot, string texture) {
		GetComponent<Renderer> ().materials [slot].mainTexture = Resources.Load (texture) as Texture;
	}
	public void Viewhelmettexture () {
		show (0, "Helmets/Helmet" + Menu.helmetcount);
	}
	public void Viewjersytexture () {
		show (1, "Jerseys/Jersey" + Menu.jerseycount);
	}
	public void Viewpacktexture () {
		show (2, "Packs/Pack" + Menu.packcount);
	}
	public void Viewpainttexture () {
		show (3, "Trousers/Trouser" + Menu.paintcount);
	}
	public void Changehelmettexture () {
		show (0, "Helmets/Helmet" + Menu.counthelmet);
	}
	public void Changejersytexture () {
		show (1, "Jerseys/Jersey" + Menu.countjersey);
	}
	public void Changepacktexture () {
		show (2, "Packs/Pack" + Menu.countpack);
	}
	public void Changepainttexture () {
		show (3, "Trousers/Trouser" + Menu.countpaint);
	}
}
