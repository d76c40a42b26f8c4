/*
 * Bobs the object 3 units up and back down forever, each half taking two seconds.
 */
using UnityEngine;

[System.Serializable]
public class Mole : MonoBehaviour {
	public virtual void Start () {
		iTween.MoveAdd(gameObject, iTween.Hash("y", 3, "time", 2, "looptype", iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear, "delay", Random.Range(1,2)));
	}
	public virtual void Main () {}
}
