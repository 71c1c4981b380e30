/*
 * Cycles its child through the ObjectsForChange prefabs on a single or double click: each
 * InstantiateNew spawns the next prefab as a child and destroys the current first child. After the
 * last prefab, the newest child is moved to this object's parent without its
 * OnCollisionChangeObject and this holder is destroyed.
 */
using UnityEngine;

public class ChangeObject : MonoBehaviour {
    GameObject DefaultObject;
    [SerializeField] GameObject[] ObjectsForChange;
    private float doubleClickStart;
    [SerializeField] ChangeClick Click;
    private int ChangeCounter;

    enum ChangeClick { OneClick, DoubleClick };

    void Start() {
        // The first child is the starting object, so one must exist.
        DefaultObject = gameObject.transform.GetChild(0).gameObject;
        DefaultObject.AddComponent<OnCollisionChangeObject>();
    }

    public void CheckClick() {
        if ((Time.time - doubleClickStart) <= 0.3f) {
            if (Click == ChangeClick.DoubleClick) {
                InstantiateNew();
            }
            doubleClickStart = -1;
        } else {
            doubleClickStart = Time.time;
        }
        if (Click == ChangeClick.OneClick) {
            InstantiateNew();
        }
    }

    void InstantiateNew() {
        GameObject newPrefabObject = Instantiate(ObjectsForChange[ChangeCounter], transform.position, transform.rotation);
        newPrefabObject.transform.parent = gameObject.transform; 
        newPrefabObject.AddComponent<OnCollisionChangeObject>();
        ChangeCounter++;

        if (ChangeCounter >= ObjectsForChange.Length) {
            GameObject parent = gameObject.transform.parent.gameObject;
            GameObject lastObjectChild = gameObject.transform.GetChild(1).gameObject;
            Destroy(lastObjectChild.GetComponent<OnCollisionChangeObject>());
            lastObjectChild.transform.parent = parent.transform;
            Destroy(gameObject.transform.GetChild(0).gameObject);
            Destroy(gameObject);
        }
        // Destroy takes effect at frame end, so child 0 is still the previous object and the new
        // one at index 1 survives.
        Destroy(gameObject.transform.GetChild(0).gameObject);
    }
}
