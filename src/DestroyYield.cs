/*
 * Destroys its own GameObject timer seconds after Start runs.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/Object/消除延迟 DestroyYield")]
public class DestroyYield : MonoBehaviour {
	
	public float timer = 1;
	void Start () {
		Destroy (this.gameObject, timer);
	}
}
