/*
 * Runs a start-up picture sequence that ends by loading the "Main" scene after a 0.6 second wait.
 * Start keeps the ZYC object across scene loads only on the first run, guarded by the static
 * zycnum, and keeps both sound objects every time.
 */
using UnityEngine;
using System.Collections;

public class StartPic : MonoBehaviour {
    public static int zycnum=0;
    public TweenRotation one;
    public TweenRotation two;
    public TweenPosition three;
    public TweenColor four;
    public bool cando;
    private int cunt;
	public GameObject ZYC;
	public GameObject sound;
	public GameObject sound2;

    void Start()
    {
	
		if(zycnum==0)
		{
			zycnum = 1;
			DontDestroyOnLoad(ZYC);
		}
		DontDestroyOnLoad(sound);
		DontDestroyOnLoad(sound2);
        StartCoroutine("LoadeLevel");
        
    }
    /// <summary>
    /// A click counts only while cando is true, which NowDo sets, so clicks between steps are
    /// ignored. Accepted clicks 1 to 3 each play one tween, and the fourth loads the scene.
    /// </summary>
    public void Clicked()
    {
        if (cando)
        {
            cunt++;
            if (cunt == 1)
            {
                one.Play(true);
            }
            else if (cunt == 2)
            {
                two.Play(true);
            }
            else if (cunt == 3)
            {
                three.Play(true);
            }
            else
            {
                StartCoroutine(LoadeLevel());
            }
            cando = false;
        }
        
    }
    /// <summary>
    /// Clears cando so no click step can start before the scene loads.
    /// </summary>
    public void SkipTo()
    {
        cando = false;
        StartCoroutine(LoadeLevel());
    }
    IEnumerator LoadeLevel()
    {
        yield return new WaitForSeconds(0.6f);
        Application.LoadLevel("Main");
    }
    public void NowDo()
    {
        cando = true;
    }
}
