/*
 * Moves this object round a looping path and keeps the score. delayedStart, started from Bthome,
 * sets Alive after three seconds and swaps to the game camera. Update then advances a 0-to-1 path
 * position. A trigger hit while Alive spawns explosions and reloads scene 0 five seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameScript : MonoBehaviour {
	
	// path
	public Transform[] path;
	
	// tween value
	public float value;

	// speed des objects sur le chemin
	public float travelSpeedDivider;
	
	public bool isPlaying;
	public bool Alive;
	
	// Explosion referneces
	public GameObject explosion;
	public GameObject explosion2;
	
	// player
	public Transform Bee;
	
	// gui
	public GameObject GuiRef;
	
	// score
	public GUIText ScoreTxt;
	float GameScore;
	
	// ref camera
	public Camera camIntro;
	public Camera camJeu;
	
	// Use this for initialization
	public virtual void Start () {
		
		Alive = false;
		GameScore = 0;
		camIntro.active = true;
		camJeu.active = false;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if( Alive){
			// Holding space or exactly one touch freezes both movement and score.
			if( Input.GetKey( "space" )||Input.touchCount == 1 ){
				
			} else {
				GameScore = GameScore + Time.deltaTime / travelSpeedDivider;
				ScoreTxt.text = "Score :" + UnityScript.Lang.UnityBuiltins.parseInt(GameScore*1000);
				
				// incremente value + vitesse de défilement
				value = value + Time.deltaTime / travelSpeedDivider;
				
				// Each full lap lowers the divider by 2, for example 10, 8, 6, and never below 6,
				// so later laps run faster.
				if( value >= 1 ){
					travelSpeedDivider = travelSpeedDivider - 2;
					
					if( travelSpeedDivider < 6 ){ travelSpeedDivider = 6; }
					value = 0;
				}
				
				iTween.PutOnPath(gameObject, path, value);
				// Faces a point slightly further along the path.
				transform.LookAt(iTween.PointOnPath(path, value + 0.05f));
			}
		}
		
		
	}
	
	public virtual void OnTriggerEnter(Collider collision) {
		if( Alive ){
			Instantiate( explosion, transform.position, Quaternion.identity );
			Instantiate( explosion2, transform.position, Quaternion.identity );
			StartCoroutine(delayedRestart());
		}
		
		// This is cleared on any trigger, so later hits during the restart wait spawn nothing.
		Alive = false;
		Bee.active = false;
	}
  
	public virtual IEnumerator delayedStart()
	{
		yield return new WaitForSeconds(3);
		Alive = true;
		camJeu.active = true;
		camIntro.active = false;
	}
	
	public virtual IEnumerator delayedRestart()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel(0);
	}
	public virtual void Main () {}
}
