/*
 * Loads two instances of the same text prefab through the AssetManager singleton under a new empty
 * root, places both at the root's origin, and gives each SuperTextMesh a different tag string.
 */
using UnityEngine;
using cs;

public class TestSTM3D : MonoBehaviour
{
    void Start ()
    {
		var objRoot = new GameObject();

		var obj1 = Singleton<AssetManager>.Get().CreateObject("Main/Battle/Camera/Test3DText.prefab", typeof(GameObject), false, false);
		// Passing false to SetParent keeps the prefab's local transform values instead of its
		// world position.
		obj1.gameObject.transform.SetParent(objRoot.transform, false);
		obj1.gameObject.transform.localPosition = new Vector3(0, 0, 0);

		obj1.gameObject.GetComponent<SuperTextMesh>().text = "<q=pugong,name=30>";

		var obj2 = Singleton<AssetManager>.Get().CreateObject("Main/Battle/Camera/Test3DText.prefab", typeof(GameObject), false, false);
		obj2.gameObject.transform.SetParent(objRoot.transform, false);
		obj2.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		
		obj2.gameObject.GetComponent<SuperTextMesh>().text = "<q=pugong,name=31>";
	}
}
