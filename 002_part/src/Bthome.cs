using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bthome : MonoBehaviour {

	public GameScript gScript;
	
	// instructions
	public GUITexture Logo;
	public GUITexture BtPlay;
	public GUITexture Instructions;
	
	// Use this for initialization
	public virtual void Start () {
		GameObject g = GameObject.Find("Container");
		gScript = (GameScript)g.GetComponent(typeof(GameScript));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (guiTexture.color.a == 0) return;
		// On phones and tablets only touches count, and a press registers only on the frame the
		// touch begins over the button.
		if ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) 
		{
			foreach (Touch touch in Input.touches) 
			{
				if ( guiTexture.HitTest( touch.position ) && touch.phase == TouchPhase.Began )
				{
					// ajout de ce bout de code quand on appuie sur la touche space avant que l'état "alive" soit passé à true
					// cela permet de rendre le boutton invisible au cas où la touche espace est enfoncée
					// comme la variable alive passe à true au bout de 2,3 sec il aurait alrs sauté au premier tap sur l'écran
					// Hides the button at once so a second tap during the start delay does not
					// look like a live button.
					Color Temp = guiTexture.color;
					Temp.a = 0;
					guiTexture.color = Temp;
					fadeAndLaunch();
				}
			}
		}
		else if( Input.GetMouseButtonDown(0) && guiTexture.HitTest( Input.mousePosition ) )
		{
			// ajout de ce bout de code quand on appuie sur la touche espace avant que l'état "alive" soit passé à true
			// cela permet de rendre le boutton invisible au cas où la touche espace est enfoncée
			// comme la variable alive passe à true au bout de 2,3 sec il aurait alrs sauté au premier tap sur l'écran
			Color Temp = guiTexture.color;
			Temp.a = 0;
			guiTexture.color = Temp;
			fadeAndLaunch();
		}
		
	}
	
	public virtual void fadeAndLaunch()
	{
		// Play begins after the 3 second delay in delayedStart, which matches HideGui waiting 3.1
		// seconds before deactivating the logo and button.
		StartCoroutine(gScript.delayedStart());
		// hide bouton play
		Color tempPlay = BtPlay.color;
		tempPlay.a = 0;
		BtPlay.color = tempPlay;
		
		// hide logo
		Color tempLogo = Logo.color;
		tempLogo.a = 0;
		Logo.color = tempLogo;
		
		// Instructions
		Color tempInst = Instructions.color;
		tempInst.a = 0;
		Instructions.color = tempInst;
	
		StartCoroutine(HideGui());
	}
	
	public virtual IEnumerator HideGui()
	{
		// Slightly longer than the 3 second start delay, so the GUI is removed only once the game
		// camera is active.
		yield return new WaitForSeconds(3.1f);
		
		Logo.active = false;
		BtPlay.active = false;
	}
	public virtual void Main () {}
}
