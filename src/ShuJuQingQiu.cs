/*
 * Tracks one pending network request at a time and reports its result through SendMessage. QingQiu
 * stores the target object and callback name in static fields, resets the frame counter and shows
 * the indicator. Update counts frames while the indicator is active, and either finds
 * SocketReceive.result set and calls back true, or passes the frame limit and calls back false.
 * Awake must run first, because it fills the static references both paths use.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

public class ShuJuQingQiu : MonoBehaviour
{
    public static int CiShu = 60;
    public int cishu = 120;

    public static GameObject tager;
    public static string functionname;

    public GameObject quan;

    private static UILabel text_;
    private static Collider clid;

    private static TweenAlpha alpha_;

    public static GameObject quan_;
    private static int cunt;

    void Awake()
    {
        text_ = GetComponent<UILabel>();
        clid = GetComponent<Collider>();
        CiShu = cishu;
        quan_ = quan;
    }

    void Update()
    {
        if (quan_.activeInHierarchy)
        {
            cunt++;
            if (!SocketReceive.result)
            {
                // The limit counts frames, not seconds: with cishu at its default 120, failure
                // comes after frame 3600, about two minutes at 30 frames per second.
                if (cunt > CiShu * 30)
                {
                    text_.text = "加载失败！！！";
                    text_.enabled = false;
                    clid.enabled = false;
                    // On timeout the indicator is hidden, which stops further counting until the
                    // next request, and the caller is told false (it may send that next request).
                    quan_.SetActive(false);
                    tager.SendMessage(functionname, false);
                    Debug.Log("网络连接失败！");
                }
            }
            else
            {
                // The flag is cleared before the callback so that the next request starts from
                // false.
                SocketReceive.result = false;
                text_.enabled = false;
                clid.enabled = false;
                quan_.SetActive(false);
                if (tager != null && functionname != string.Empty)
                {
                    tager.SendMessage(functionname, true);
                }
            }
        }
    }

    public static IEnumerator QingQiu(GameObject obj, string func)
    {
        // These are static, so a second call before the first finishes replaces the earlier target
        // and callback.
        tager = obj;
        functionname = func;
        cunt = 0;

        quan_.SetActive(true);
        clid.enabled = true;
        yield return new WaitForSeconds(0.1f);
    }

}
