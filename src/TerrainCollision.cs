/*
 * Destroys enemies entering its trigger and spawns a particle effect for each. A collider named
 * Boss gets its effect at a point computed by CountTarget. An NpcPlaneTag collider gets its effect
 * at its own position. In both cases the collider's parent object is removed.
 */
using UnityEngine;

public class TerrainCollision : MonoBehaviour {

	public GameObject destroyParticle;
	public GameObject destroyParticle1;
	
	private Transform thisTransform;
	private Ray ray;
	private float angle ;
	private float height;
	void Start () {
		thisTransform = transform;
		
	}
	
	public void OnTriggerEnter(Collider other){
		
		if( other.name == "Boss"){
			
			if(destroyParticle1){
				Instantiate(destroyParticle1,CountTarget(other.transform),Quaternion.identity);
			}
			// Removes the collider's parent, not the collider's own object.
			Destroy(other.gameObject.transform.parent.gameObject);

		}else if(other.tag == "NpcPlaneTag"){
			if(destroyParticle){
				Instantiate(destroyParticle,other.transform.position,Quaternion.identity);
			}
			Destroy(other.transform.parent.gameObject);

		}
		
	}
	
	void Update () {
		thisTransform.position += Vector3.up*0;
	}
	
	/// <summary>
	/// Casts a ray from the game camera through the target and returns the point on it 10 units
	/// below the camera. The distance along the ray is 10/cos(angle from straight down), so a 60
	/// degree angle gives 20.
	/// </summary>
	public  Vector3 CountTarget(Transform tra){
		ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, tra.position-UIManager.UIManagerScript.gameCameraTrans.position);
		angle = Vector3.Angle(ray.direction , Vector3.down);
		height = 10;
		return ray.GetPoint(height/Mathf.Cos(angle/180*Mathf.PI));
	}
}
