/*
 * Also runs in edit mode. Ticking Setting makes the next Update copy Layer and Order onto this
 * object's Renderer and every child Renderer, then clears the flag so the copy happens once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleLayerSetting : MonoBehaviour 
{
	public string Layer;

	public int Order;

	public bool Setting;

	void Start () 
	{
			
	}

	void SetRender()
	{
		var children = gameObject.GetComponentsInChildren<Renderer>();
		Renderer render = gameObject.GetComponent<Renderer>();

		render.sortingLayerName = Layer;
		render.sortingOrder = Order;

		foreach (var child in children)
		{
			child.sortingLayerName = Layer;
			child.sortingOrder = Order;
		}
	}

	 void Update () 
	{
		if(Setting)
		{
			SetRender();
			Setting = false;
		}
	}
}
