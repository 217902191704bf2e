/*
 * Hides every renderer on theObject and its children when a collider enters this trigger, and
 * shows them again when one exits.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour 
{
	public GameObject theObject;
	private Renderer[] renders;

	private void Start()
	{
		// Renderers are collected once here, so ones added after Start are not toggled.
		Component[] objs= theObject.transform.GetComponentsInChildren(typeof(Renderer));
		renders= new Renderer[objs.Length];
		
		for (int i = 0; i < objs.Length; i++) 
		{
			renders[i] = objs[i] as Renderer;
		
		}
		
	}	

	private void OnTriggerEnter()
	{

			foreach(Renderer r in renders)
			{
				r.enabled = false;
			}


	}

	private void OnTriggerExit()
	{

		foreach(Renderer r in renders)
		{
			r.enabled = true;
		}

	}

}
