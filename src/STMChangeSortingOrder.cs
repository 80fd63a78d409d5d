/*
 * Copies the sortingOrder and sortingLayer fields onto this object's Renderer when enabled and
 * whenever Unity validates the component in the editor.
 */
using UnityEngine;

public class STMChangeSortingOrder : MonoBehaviour
{
	public int sortingOrder;
	public string sortingLayer = "Default";

	void OnEnable()
	{
		Refresh();
	}

	void OnValidate()
	{
		Refresh();
	}

	public void Refresh()
	{
		Renderer renderer = GetComponent<Renderer>();
		if (null != renderer)
		{
			renderer.sortingOrder = sortingOrder;
			renderer.sortingLayerName = sortingLayer;
		}
	}
}
