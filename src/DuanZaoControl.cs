/*
 * Hides backbutton[0]'s parent and backbutton[1] and locks camera dragging while this panel is
 * enabled, restoring both on disable. ShowPanel switches among the three objs tabs, and a local of
 * 3 disables the panel, which triggers that restore.
 */
using UnityEngine;

public class DuanZaoControl : MonoBehaviour {

    public GameObject[] objs;
    public GameObject[] backbutton;



    void OnEnable()
    {
        backbutton[0].transform.parent.gameObject.SetActive(false);
        backbutton[1].SetActive(false);
        CameraRect.UserDrag = false;
    }

    void OnDisable()
    {
        backbutton[0].transform.parent.gameObject.SetActive(true);
        backbutton[1].SetActive(true);
        CameraRect.UserDrag = true;
    }


    void ShowPanel(int local)
    {
        if (local == 3)
        {
            gameObject.SetActive(false);
        }
        else
        {
            for(int i=0;i<3;i++)
            {
                if(i == local)
                {
                    objs[i].SetActive(true);
                }
                else
                {
                    objs[i].SetActive(false);
                }
            }
        }
    }

}
