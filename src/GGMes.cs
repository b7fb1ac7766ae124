/*
 * Colours one map marker from an int array holding kind, x and y, and stores the kind and the grid
 * cell.
 */
using UnityEngine;

public class GGMes : MonoBehaviour
{

    public int _Type = 0;
    public bool hadbuild =false;


    public UITexture pic;
    public Vector2 nowVec;

    void Start()
    {

    }

    void Update()
    {

    }



    void GetMes(int[] type)
    {
        _Type = type[0];
        nowVec = new Vector2( type[1],type[2]);
        // Kind 0 hides the marker, 1 and 2 grey it, 3 tints it yellow and 4 green, all
        // semi-transparent; other kinds keep the current colour.
        switch (type[0])
        {
            case 0:
                gameObject.SetActive(false);
                break;
            case 1:
                pic.color = new Color(0.5f,0.5f,0.5f,0.8f);
                break;
            case 2:
                pic.color = new Color(0.5f,0.5f,0.5f,0.8f);
                break;
            case 3:
                pic.color = new Color(1f,1f,0f,0.6f);
                break;
            case 4:
                pic.color = new Color(0.2f , 0.8f , 0.5f , 0.6f);
                break;
            default:
                break;
        }
    }


}
