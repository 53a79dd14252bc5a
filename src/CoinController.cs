/*
 * Reports this coin's first contact with another coin to GameManager, which scores the landing and
 * spawns the next coin.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {
	private GameManager gm;
	
	public int coinIndex;
	
	private bool reportCoinCollision = true;
	// Use this for initialization
	void Start () {
		gm = GameManager.instance;
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(reportCoinCollision && coll.gameObject.tag == "Coin"){
			CoinCollide();
		}
	}
	
	public void CoinCollide(){
		// Cleared first so later bounces against the stack do not score the same coin again.
		reportCoinCollision = false;
		gm.CoinCollide(this);
	}
}
