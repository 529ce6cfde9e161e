/*
 * On start, spawns a mesh prefab from Resources and sets its material's main and lightmap
 * textures, which are also loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Texture2D tex = (Texture2D)Resources.Load("Test1_diffuse_texture");
        Texture2D tex2 = (Texture2D)Resources.Load("Test1_lightmap_texture");
        GameObject obj=(GameObject)Resources.Load("Test1_mesh",typeof(GameObject));
        Instantiate(obj);
        // Editing sharedMaterial changes the material asset itself, which the spawned copy also
        // uses.
        obj.GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex",tex);
        obj.GetComponent<Renderer>().sharedMaterial.SetTexture("unity_Lightmap", tex2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
