using UnityEngine;

[System.Serializable]
public class AutoRot : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Turns about the world Y axis at 2 degrees per second, independent of frame rate.
		transform.Rotate(Vector3.up * Time.deltaTime * 2);
	}
	public virtual void Main () {}
}
