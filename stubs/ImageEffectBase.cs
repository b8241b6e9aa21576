// Stand-in for the standard assets' ImageEffectBase (camera image-effect base): its material is built from its shader on first use.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material _material;

	protected Material material
	{
		get
		{
			if (_material == null) _material = new Material(shader);
			return _material;
		}
	}
}
