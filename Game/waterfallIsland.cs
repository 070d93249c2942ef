/*
 * Scrolls two materials each physics step: the waterfall texture vertically at fallSpeed and the
 * sea texture diagonally at seaSpeed, both from accumulated offsets.
 */
using UnityEngine;

public class waterfallIsland : MonoBehaviour {

public Material water;
public float fallSpeed = 0.5f;
public float offset;

public float seaSpeed = 0.0001f;
public Material waterSea;
public float seaOffset;

void FixedUpdate(){

	offset = offset + Time.deltaTime*fallSpeed;
	seaOffset= seaOffset+ Time.deltaTime*seaSpeed;
    
    water.mainTextureOffset = new Vector2(0, offset);
	waterSea.mainTextureOffset = new Vector2(seaOffset,seaOffset);

}

}//end  class
