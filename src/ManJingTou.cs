/*
 * Plays a slow-motion shot effect. Each frame, child_ turns toward tager and moves up to 0.8 units
 * closer. On arrival it sends Blood to messg and hides its mesh; 0.1 s later it restores normal
 * time, hides close_ and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class ManJingTou : MonoBehaviour {
    public Vector3 tager;

    public GameObject close_;

    public GameObject messg;

    private Transform my;

    public Transform child_;

    private bool show;

    private void Start() {
        my = transform;
    }

    private void Update() {
        child_.LookAt(tager);

        child_.position = Vector3.MoveTowards(child_.position, tager, 0.8f);

        // show lets arrival trigger only once, since the position keeps matching tager on later
        // frames.
        if (child_.position == tager && !show) {
            show = true;

            messg.SendMessage("Blood");

            child_.GetComponent<MeshRenderer>().enabled = false;

            StartCoroutine(waitTo());
        }
    }

    IEnumerator waitTo() {
        yield return new WaitForSeconds(0.1f);

        Time.timeScale = 1;

        close_.SetActive(false);

        Destroy(my.gameObject);
    }
}
