using UnityEngine;

public class sprite : MonoBehaviour {

    //amount of the tiles in x and y
    public int uvAnimationTileX = 24;
    public int uvAnimationTileY = 1;

    //amount of frames per second
    public float framesPerSecond = 10.0f;
     
    void Update(){ 
	
	//calculate current frame in a sequence of frames
        int index = (int)(Time.time * framesPerSecond);
        
        //repeat if reach end of sequence
        index %= uvAnimationTileX * uvAnimationTileY;
                       
        //uv-size of one tile
        Vector2 size = new Vector2 (1.0f / uvAnimationTileX,1.0f / uvAnimationTileY);

		//uv-coordinates of current tile in tilemap
        // Split into horizontal and vertical index
        int uIndex = index % uvAnimationTileX;
        int vIndex = index / uvAnimationTileX;
 
        // Build UV coordinate
        Vector2 uv = new Vector2 (uIndex * size.x,1.0f - size.y - vIndex * size.y);    
                  
        //change tiling and translation of object material 
        renderer.material.SetTextureOffset ("_MainTex", uv);
        renderer.material.SetTextureScale ("_MainTex", size);
    }//end update

}//end class
