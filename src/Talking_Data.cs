/*
 * Starts a TalkingData session in Awake with the app key and channel, registers an anonymous
 * account under the device id, and keeps the object across scene loads. Each focus event flips
 * isFocus: it ends the session when the flag was true and starts one when it was false. Quitting
 * ends the session.
 */
using UnityEngine;
public class Talking_Data : MonoBehaviour
{
    /// <summary>
    /// 此处为应用的APPKEY
    /// </summary>
    public string AppKey = "YOUR_TALKINGDATA_APP_KEY";
    /// <summary>
    /// 此处为渠道ID
    /// </summary>
    public string channelId = "示例渠道";
     
    void OnApplicationFocus(){
        if(isFocus){
            TalkingDataGA.OnEnd();
            isFocus = false;
            Debug.Log ("失去焦点");
        }else{
            TalkingDataGA.OnStart(AppKey, channelId);
            isFocus = true;
            Debug.Log ("获得焦点");
        }
    }
 
    private bool isFocus;
 
    
    // Use this for initialization
    void Awake()
    {
		DontDestroyOnLoad (gameObject);
        TalkingDataGA.OnStart(AppKey, channelId);
        TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS); 
    }
 
    void OnApplicationQuit()
    {
        TalkingDataGA.OnEnd();
    }
}
