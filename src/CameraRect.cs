/*
 * Pinch-zooms Mcamera with two touches and copies its zoom to every camera in cObj. While UserDrag
 * is true, it also pans this object with a single pointer drag. Other scripts, such as Buildings,
 * clear the static UserDrag flag to stop panning while their panels are open.
 */
using UnityEngine;

public class CameraRect : MonoBehaviour {
    public Camera Mcamera;
    public UIScrollView drag;
    /// <summary>
    /// min_Ca and max_Ca bound the orthographic size or field of view, and add_Ca scales pinch
    /// speed; Start replaces dis.
    /// </summary>
    public float min_Ca=1f, max_Ca=2f, add_Ca = 0.1f, dis = 100f;//参数设置
    private float nowdis;
    private Vector3 oldpoint;//点11 相机初始坐标
	public static bool UserDrag = true;//界面禁用拖动，针对：NGUI；
    public static bool T=true;
    private bool camera3D=false;
    public Camera[] cObj;

    private float posDis;
    private float oldPos;
    private float speedVecX, speedVecY;//速度
    private Vector3 oldVec;//上一位置
    // Use this for initialization
    void Start() {
        // The pan limit grows with screen width: 700 at 960 pixels wide, 1400 at 1920.
        dis = 700*Screen.width / 960.0f;
        oldpoint = Mcamera.transform.position;
    }
    
    // Update is called once per frame
    void Update() {
        if (Input.touchCount == 2) {
            if (!T) {//表示刚开始
                T = true;
            }
            //获取当前两点距离
            posDis = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            if (Input.GetTouch(1).phase==TouchPhase.Moved) {
              // The change is the finger distance gained since the last two-touch frame, times
              // deltaTime. Spreading the fingers gives a positive value, which shrinks the size
              // and zooms in. For example, a 200-pixel spread at deltaTime 0.02 gives 4, and with
              // add_Ca 0.1 the size drops by 0.4.
              float  changegap = (posDis-oldPos)*Time.deltaTime;

                if (Mcamera.orthographic) {
                    //控制缩放倍率，十倍数
                    if (Mcamera.orthographicSize > min_Ca && changegap > 0) {
                        Mcamera.orthographicSize -= changegap*add_Ca;
                    } else if (Mcamera.orthographicSize < max_Ca && changegap<0) {
                        Mcamera.orthographicSize -= changegap*add_Ca;
                    }

                    // An out-of-range size is parked 0.1 beyond the bound, where the guards above
                    // only let it move back toward the range.
                    if (Mcamera.orthographicSize < min_Ca) {
                        Mcamera.orthographicSize = min_Ca-0.1f;
                    }
                    if (Mcamera.orthographicSize > max_Ca) {
                        Mcamera.orthographicSize = max_Ca+0.1f;
                    }
                } else {
                    //控制缩放倍率，十倍数
                    if (Mcamera.fieldOfView > min_Ca && changegap > 0) {
                        Mcamera.fieldOfView -= changegap * add_Ca;
                    } else if (Mcamera.fieldOfView < max_Ca && changegap < 0) {
                        Mcamera.fieldOfView -= changegap * add_Ca;
                    }


                    if (Mcamera.fieldOfView < min_Ca) {
                        Mcamera.orthographicSize = min_Ca - 0.1f;
                    }
                    if (Mcamera.fieldOfView > max_Ca) {
                        Mcamera.orthographicSize = max_Ca + 0.1f;
                    }
                }
            }
          oldPos = posDis;//更新距离值
        } else if (Input.touchCount<1&&T) {
            T=false;
        }
   
        //使两台相机大小一致
        if (cObj[0] != null) {
            for (int i = 0; i < cObj.Length; i++) {
                if (Mcamera.orthographic&&cObj[i].orthographic) {
                    cObj[i].orthographicSize = Mcamera.orthographicSize;
                } else {
                    cObj[i].fieldOfView = Mcamera.fieldOfView;
                }
            }
        }

        if (UserDrag) {//当可以拖动主模式下
            //单点拉动，限制，updata为等速
            if (Input.GetButtonDown("Fire1")) {
                oldVec = Input.mousePosition;
            }

            if (Input.GetButton("Fire1")) {
                // Pan speed is the pointer movement since the last frame, capped at 100 pixels per
                // axis, so a 150-pixel jump moves the object by 100.
                speedVecX = Input.mousePosition.x - oldVec.x;
                speedVecY = Input.mousePosition.y - oldVec.y;
                if (speedVecX > 100) {
                    speedVecX = 100;
                } else if (speedVecX < -100) {
                    speedVecX = -100;
                }

                if (speedVecY > 100) {
                    speedVecY = 100;
                } else if (speedVecY < -100) {
                    speedVecY = -100;
                }

                // Beyond a limit, only outward movement is stopped; the positive x side allows 100
                // more than the others.
                if ((speedVecX < 0 && transform.localPosition.x < -dis) || (speedVecX > 0 && transform.localPosition.x > dis +100)) {
                    speedVecX = 0;
                }

                if ((speedVecY < 0 && transform.localPosition.y < -dis) || (speedVecY > 0 && transform.localPosition.y > dis)) {
                    speedVecY = 0;
                }
                transform.localPosition = new Vector3(transform.localPosition.x + speedVecX, transform.localPosition.y + speedVecY, 0);
                oldVec = Input.mousePosition;
            }
        }
    }
}
