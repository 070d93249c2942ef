/*
 * Plays a sprite-sheet animation by moving the material's main texture offset and scale to one
 * tile of a grid each frame. The frame index comes from elapsed time and either wraps or holds on
 * the last tile.
 */
using UnityEngine;

[System.Serializable] 
public class signature : MonoBehaviour {
	
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	public bool loop = true;
		
		public void Update () {
		int index = (int)(Time.time * framesPerSecond);
		// Example: 24x1 tiles at 10 fps, at 3.0 s index is 30, which wraps to 6, giving a u offset
		// of 6/24 = 0.25.
		if (loop)
		index = index % (uvAnimationTileX * uvAnimationTileY);
		else
		{if (index > uvAnimationTileX * uvAnimationTileY -2)
			index = uvAnimationTileX * uvAnimationTileY -1;
		else
			index = index % (uvAnimationTileX * uvAnimationTileY);
		
		}
		
		// Size of every tile
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// uv coordinates
		int uIndex = index % uvAnimationTileX;
		// Tiles run left to right, then row by row.
		int vIndex = index / uvAnimationTileX;
		
		// Row 0 sits at the top of the texture, so its v offset is 1 minus one tile height.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f-size.y-vIndex * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
