/*
 * Switches between panels by name, showing at most the ones whose name matches and hiding all the
 * others.
 */
using UnityEngine;

public class DiPanControl : MonoBehaviour {
    public GameObject[] panels;
    public static string FunName = "PanelOption";
    void PanelOption(string name_)
    {
        // "Null" hides every panel. Any other name that matches no panel also leaves them all
        // hidden, and null entries in panels are skipped.
        if (name_ == "Null")
        {
            foreach (GameObject go in panels)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }
        else
        {
            foreach (GameObject go in panels)
            {
                if (go != null)
                {
                    if (name_ == go.name)
                    {
                        go.SetActive(true);
                    }
                    else
                    {
                        go.SetActive(false);
                    }
                }
            }
        }
    }

    public void _Start()
    {
        PanelOption("Page1");
    }
}
