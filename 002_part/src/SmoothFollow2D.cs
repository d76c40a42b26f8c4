/*
 * Eases this object's x and y toward the target each frame with SmoothDamp and leaves z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour {
	// The target we are following
	public Transform target;
	public float smoothTime;
	
	private Transform thisTransform;
	/// <summary>
	/// Holds the speed on each axis, which SmoothDamp reads and updates; it must persist between
	/// frames for the easing to stay smooth.
	/// </summary>
	private Vector2 velocity;
	
	public SmoothFollow2D() {
		smoothTime = 0.3f;
	}
	
	public virtual void Start() {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public virtual void Update() {
		float posNoX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		float posNoY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		
		thisTransform.position = new Vector3(posNoX, posNoY, thisTransform.position.z);
		
	}
	public virtual void Main () {}
}
