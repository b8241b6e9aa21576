using UnityEngine;

public class MaterialMover : MonoBehaviour
{
	// this script scrolls uvs, so you can see water effect
	
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	public int materialIndex;
	
	Vector2 uvOffset = Vector2.zero;

	void LateUpdate()
	{
		// The offset keeps growing without wrapping; at rate (1, 0) it advances 1 UV unit per
		// second along x.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if( GetComponent<Renderer>().enabled )
		{
			// materials returns per-renderer instances, so other objects sharing the material do
			// not scroll.
			GetComponent<Renderer>().materials[materialIndex].SetTextureOffset( textureName, uvOffset );
		}
	}
}
