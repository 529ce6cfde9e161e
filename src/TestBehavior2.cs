using UnityEngine;

public class TestBehavior2 : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        GameObject parentObj = (GameObject)Resources.Load("cube1");
        GameObject childObj = (GameObject)Resources.Load("cube2");
        GameObject parentInstance = Instantiate(parentObj);
        GameObject childInstance = Instantiate(childObj);
        // Setting parent keeps the child's world position, and from then on it moves, rotates and
        // scales with the parent.
        childInstance.transform.parent = parentInstance.transform;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
