/*
 * Scrolls the water texture vertically, adding deltaTime times fallSpeed each physics step.
 */
using UnityEngine;

public class waterfall : MonoBehaviour {

public Material water;
public float fallSpeed = 0.5f;
public float offset;

void FixedUpdate(){
     	 offset = offset + Time.deltaTime*fallSpeed;
         this.water.mainTextureOffset = new Vector2(0, offset);
     	}

}//end  class
