/*
 * Holds six inspector-assigned groups of scene objects, one array per numbered group.
 */
using UnityEngine;

public class MessionChangJing : MonoBehaviour {
    public GameObject[] MESSION1;
    public GameObject[] MESSION2;
    public GameObject[] MESSION3;
    public GameObject[] MESSION4;
    public GameObject[] MESSION5;
    public GameObject[] MESSION6;
    private void CloseScene(int num)
    { }
}
