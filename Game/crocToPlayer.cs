using UnityEngine;
[System.Serializable]
public class crocToPlayer : MonoBehaviour
{

	public bool bossCollider;
	public GameObject bossGameObject; //Boss
	public CrocBoss bossController; //boss controller
	
	public bool endPoint;

	public void  Start () {
	
	//Boss mechanics 
	bossGameObject = GameObject.FindWithTag("bossman");
	 
	//Boss controller
	bossController = bossGameObject.GetComponent<CrocBoss>();

	}
	
	public void  OnTriggerEnter ( Collider other  ){

	//When the player comes in contact with the boss while the boss isn't being hit, send message to boss to HitPlayer
	if (other.gameObject.tag == "Player" && bossController.IsBeingHit() == false) {
		
	// SendMessage reaches every component on the boss object that has HitPlayer, not only the
	// CrocBoss.
	bossGameObject.SendMessage("HitPlayer");

	}
	
	}
}
