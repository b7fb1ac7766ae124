/*
 * Controls the Main scene. On Awake it caps the frame rate, shows the Login panel and hides the
 * Menu. ShowMenu later swaps the two panels and resets ChangeMenu.oldlevel. Escape asks before
 * quitting, and quitting the application calls MySocket.DicConnect.
 */
using UnityEngine;

public class start_main : MonoBehaviour
//游戏开始逻辑菜单
{
    private    int i ;
    public GameObject Login ;
    public GameObject Menu ;
    public TweenPosition camerapoint ;
    public TweenRotation camerarotation ;
    public AudioSource _audio ;
    public static AudioSource _audio2 ;
    public  static   int tager = 0 ;
    public static string scenename ;
    public static bool playflag ;
    //---------------------------
    void Awake () {
        // Caps rendering at 30 frames per second.
        Application.targetFrameRate = 30 ;
        scenename = "Main";
     
        Login.SetActive(true);
        Menu.SetActive(false);
        playflag = false;
        // tager is static, so it counts every Awake of every instance across scene loads, not just
        // this object's.
        tager++;
	}
    private void ShowMenu()
    {
        Menu.SetActive(true);
        Login.SetActive(false);
        // ChangeMenu.oldlevel is reset to 0 each time the menu is shown.
        ChangeMenu.oldlevel = 0;
    }
	

	private void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(this.gameObject, "QuitGame", "是否要退出游戏？");
            }
            else {
                PopupPanel.Ask(this.gameObject, "QuitGame", "Would you want to quit？");
            }
        } 
	}
    private void OnApplicationQuit()
    {
        // Runs when the application quits.
        MySocket.DicConnect();
    }
}
