/*
 * On enable, calls Change on the child H_sharFly's ChangeHelpObject when that child is active.
 */
using UnityEngine;

public class SharsHelp : MonoBehaviour {
    private GameObject SharFly;
    private void OnEnable () {
        SharFly = this.transform.Find ("H_sharFly").gameObject;
        if (SharFly && SharFly.activeSelf) {
            SharFly.GetComponent<ChangeHelpObject> ().Change ();
        }
    }
}
