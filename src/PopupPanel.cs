/*
 * Runs a confirm dialog driven through static state. Ask or AskSure store the receiver, the
 * message name and the text, then raise a flag, and this component's Update shows the panel on the
 * next frame. YesDo sends the message to the receiver, or disconnects and quits when the name is
 * "QuitGame". CancelDo sends the message to a second object only when AskSure set the flag, and
 * both handlers hide the panel.
 */
using UnityEngine;

public class PopupPanel : MonoBehaviour
{
    private static bool canshow = false;
    private static string mesg;
    public static GameObject tager = null;
    public static GameObject totager;
    public static string functionname;
    public GameObject[] buttons;
    private static bool mesflag;
    public Transform show;
    public GameObject blackshow;
    public UISprite blackback;
    public UILabel label;
    public Camera closeCa;

    void Update()
    {
        if (canshow)
        {
            show.gameObject.SetActive(true);
            // With no receiver, only the third button is shown; with a receiver, only the first
            // two are shown.
            if (tager == null)
            {
                buttons[0].SetActive(false);
                buttons[1].SetActive(false);
                buttons[2].SetActive(true);
            }
            else
            {
                buttons[0].SetActive(true);
                buttons[1].SetActive(true);
                buttons[2].SetActive(false);
            }
            label.text = mesg;
            // Clearing the flag means the panel is set up once per request rather than on every
            // frame.
            canshow = false;
        }
        if (isblack)
        {
            if (blackshow != null)
            {
                blackshow.SetActive(true);

            }
            isblack = false;
        }
        // isquit is set by YesDo on this instance; Update then disables closeCa, disconnects and
        // quits again.
        if (isquit)
        {
            closeCa.enabled = false;
            MySocket.DicConnect();
            Application.Quit();
            isquit = false;
        }
    }

    void Start()
    {
        isblack = false;
        blackshow.SetActive(false);
    }

    private static bool isblack;
    public static void BlackShow()
    {
        isblack = true;
    }

    public static void Ask(GameObject 接收体, string 功能函数, string 消息展示)
    {
        tager = 接收体;
        functionname = 功能函数;
        mesg = 消息展示;
        canshow = true;
    }

    public static void AskSure(GameObject 接收体, string 功能函数, string 消息展示, GameObject 消息, bool flag)
    {
        tager = 接收体;
        functionname = 功能函数;
        mesg = 消息展示;
        totager = 消息;
        mesflag = flag;
        canshow = true;
    }

    private bool isquit = false;
    void YesDo()
    {
        if (tager != null)
        {

            if (functionname == "QuitGame")
            {
                MySocket.DicConnect();
                Application.Quit();
                isquit = true;
            }
            else
            {
                tager.SendMessage(functionname);
            }
        }
        show.gameObject.SetActive(false);
        mesflag = false;
    }

    void CancelDo()
    {
        // mesflag is true only after AskSure passed true and neither YesDo nor CancelDo has reset
        // it since.
        if (mesflag)
        {

            totager.SendMessage(functionname);
            mesflag = false;
        }

        show.gameObject.SetActive(false);
    }
    void OnApplicationQuit()
    {

        MySocket.DicConnect();
    }
    public void Close()
    {
        CancelDo();
    }
}
