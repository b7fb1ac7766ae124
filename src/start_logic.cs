/*
 * Controls the start screen. On the first run, or after prefs are wiped, it seeds default
 * PlayerPrefs, then starts music on the object named Audio and hands off to the update panel. A
 * slider shows progress from the static jindu, and Escape asks before quitting. Restarting wipes
 * all saved prefs and runs Start again.
 */
using UnityEngine;

public class start_logic : MonoBehaviour
//游戏开始逻辑菜单
{
    public UpdateVersionPanel updateversion;
    public static AudioSource _audio2;
    public AudioClip[] audioclip;

    public bool Clear;
    public TextAsset[] devices ;
    public GameObject[] buttons;
    public UILabel JiXu ;
    public static bool ReGame = false ;
    public static string text_ = "250";
    public GameObject backwoman ;
    public static int jindu = 0 ;
    public UISlider US ;



    public void Start()
    {
        Input.location.Stop();
        // With Clear set, all prefs are erased every time Start runs, including when GoinGame
        // calls it directly.
        if (Clear)
        {
            PlayerPrefs.DeleteAll();
           
        }
        Debug.Log(SystemInfo.deviceName +"   设备名称    ");
        // The init key marks that defaults were written. Because GoinGame deletes all prefs, the
        // defaults are seeded again on the next Start.
        if (!PlayerPrefs.HasKey("init"))
        {
            PlayerPrefs.SetString("Sound", "FlagTrue");
            PlayerPrefs.SetString("Music", "FlagTrue");
            PlayerPrefs.SetInt("oldTime", (int)Time.time);
            PlayerPrefs.SetInt("init",1);
            PlayerPrefs.SetInt("buildLv", 1);
            PlayerPrefs.SetString("left_right", "left");
            PlayerPrefs.SetInt("quality", 6);
           
        }
        
        // Both lookups throw if no object named Audio exists or it has no AudioSource, and
        // audioclip needs at least one element.
        _audio2 = GameObject.Find("Audio").GetComponent<AudioSource>();

        _audio2.clip = audioclip[0];
        _audio2.Play();
        ContiGame();
    }

    private void ReStartGame()
    {
        // Passes this object and the method name GoinGame to the popup. GoinGame has no other
        // caller in this class.
        PopupPanel.Ask(this.gameObject, "GoinGame", "亲，如果重新开始游戏，之前的进度将全部丢失哦。是否要重新开始游戏？");
       
    }
    private void GoinGame()
    {
        backwoman.SetActive(false);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Sound", "FlagTrue");
        PlayerPrefs.SetString("Music", "FlagTrue");
        ReGame = true ;
        // Start runs again directly, so the missing init key re-seeds the defaults, the music
        // restarts from the beginning, and ContiGame runs again.
        Start();
    }
    private void ContiGame()
    {
        // buttons must hold at least two entries, or indexing throws.
        buttons[0].SetActive(false);
        buttons[1].SetActive(false);
        backwoman.SetActive(false);
        updateversion.MyStart();
    }

    private void Update()
    {
        // jindu is divided by 4, so values 0 through 4 map to 0 through 1. For example, 3 gives
        // 0.75.
        US.value = jindu / 4f;
        //判断是否按了返回键
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The prompt is chosen by comparing Localization.language with the exact string 中文;
            // any other language gets the English text.
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(this.gameObject, "QuitGame", "是否要退出游戏？");
            }
            else {
                PopupPanel.Ask(this.gameObject, "QuitGame", "Would you want to quit？");
            }
        } 
    }
}
