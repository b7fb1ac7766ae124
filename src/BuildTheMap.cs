/*
 * Lays out a diamond-shaped grid of cell objects for the current main-building level and tracks
 * which cells a dragged building may occupy. Awake first calls ZhuJuDiLv, which sets Row_Rank, the
 * offsets and the zone lists from CreatBuilding.buildLv. It then clones mm once per cell, tags
 * each clone with a zone code and stores its GGMes in MapVec. During a drag, OnDragMove snaps the
 * building to a nearby cell and calls ChageCanBuild, which sets canBuild. SaveBuild and DeletBuild
 * set or clear hadbuild over a footprint whose lower-left cell is the given grid coordinate.
 */
using UnityEngine;
using System.Collections.Generic;

//因为要让建筑按格子建造，所以所有内容都在此脚本进行
public class BuildTheMap : MonoBehaviour {
    public GameObject mm;
    public GameObject[]mapground;//地图显示
    public Vector2 Row_Rank = new Vector2(10, 20);//棋盘坐标X行，Y列
    public Vector2 wide = new Vector2(150, 106);//棋盘格子宽长
    public Transform obj;//用作跟随参考物

    private Transform BuilObj;//保存正在拖动的建筑，所以使用时将建筑放置此变量；

    /// <summary>
    /// Awake replaces this with an array sized from Row_Rank plus one extra column; that extra
    /// column is never filled, so its entries stay null.
    /// </summary>
    public GGMes[,] MapVec = new GGMes[10,20];
    private GGMes tager;
    /// <summary>
    /// Result of the latest ChageCanBuild check; it keeps its last value when a drag reaches no
    /// cell.
    /// </summary>
    public bool canBuild = false;//检测是否能建造

    //为了不同建筑大小不同，每个建筑行列不同，以左下角为坐标参考点
    //地图生成分区
    private List<Vector2> typeA = new List<Vector2>();
    /// <summary>
    /// ZhuJuDiLv adds only to typeA and typeC, so typeB and typeX stay empty and no cell gets code
    /// 2 or 4.
    /// </summary>
    private List<Vector2> typeB = new List<Vector2>();
    private List<Vector2> typeC = new List<Vector2>();
    private List<Vector2> typeX = new List<Vector2>();

    [HideInInspector]
    public Vector3 dic_point;//移动的相对原点坐标
    /// <summary>
    /// Lower-left footprint cell from the last snap in OnDragMove, the same cell ChageCanBuild
    /// checked.
    /// </summary>
    public Vector2 saveVec;//格子坐标
    private int getT = 0;
    private bool panduan = false;

    private float ShiftX = 3.0f;//偏移坐标
    private float ShiftY = 51.0f;

    public Vector2 C_K=new Vector2(1,1);//格子相对建筑大小

    void Awake() {
        CameraRect.UserDrag = true;
        ZhuJuDiLv();
        // Must follow ZhuJuDiLv, since that call replaces Row_Rank (20 by 20 for levels 1 to 5).
        MapVec = new GGMes[(int)Row_Rank.x, (int)Row_Rank.y+1];//棋盘大小设置在此
        GameObject mmm = null;
        // Cells are made in row order: myk cycles from 0 to Row_Rank.x-1, and cou rises by one
        // after each full row, so i = cou*Row_Rank.x + myk.
        int length = (int)(Row_Rank.x * Row_Rank.y);
        int myk = 0, cou = 0;
        for (int i = 0; i < length; i++) {
            myk = i % (int)Row_Rank.x;//行
            mmm = Instantiate(mm) as GameObject;
            mmm.transform.parent = transform;
            // Scale is reset after parenting. The next line lays cells out as a diamond: each step
            // in myk moves half a cell right and up, and each step in cou moves half a cell right
            // and down. With a 20 by 20 grid, wide (150,106), ShiftX 3 and ShiftY 51, cell 0_0
            // sits at (-1275, 51), cell 1_0 at (-1200, 104) and cell 0_1 at (-1200, -2).
            mmm.transform.localScale = new Vector3(1,1,1);

            //设置地图物体位置
            mmm.transform.localPosition = new Vector3(wide.x / 2.0f * myk - (Row_Rank.x - ShiftX) * wide.x / 2f + cou * wide.x / 2f, -cou * wide.y / 2f + myk * wide.y / 2f+ShiftY, 0);

            //向GameObject传参，0类未占用，1类已占用，用于地图可扩张坐标
            if (typeB.Contains(new Vector2(myk,cou))) {
                // Zone lists are checked in the order B, C, X, A, so a cell in more than one list
                // takes the first match; the int array carries the zone code, then myk, then cou.
                mmm.SendMessage("GetMes",new int[]{2,myk,cou});
            } else if (typeC.Contains(new Vector2(myk, cou))) {
                mmm.SendMessage("GetMes", new int[] { 3, myk, cou });
            } else if (typeX.Contains(new Vector2(myk, cou))) {
                mmm.SendMessage("GetMes", new int[] { 4, myk, cou });
            }else if (typeA.Contains(new Vector2(myk,cou))) {
                mmm.SendMessage("GetMes", new int[] { 1, myk, cou });
            }else {
                mmm.SendMessage("GetMes", new int[] { 0, myk, cou });
            }

            // For example, the cell with myk 3 and cou 7 is named 3_7.
            mmm.name = myk + "_" + cou;//命名，用于识别位置

            //将地图物体控制器，存入构造器
            MapVec[myk, cou] = mmm.GetComponent<GGMes>();

            //使物体按横排生成
            if (myk == (int)Row_Rank.x - 1) {
                cou++;
            }
        }
    }

    //根据主楼半径进行判定
    private void ZhuJuDiLv() {
        // Cases 1 to 5 each set a 20 by 20 grid, fill typeA with several rectangles and fill typeC
        // with one block. Any other level keeps the serialized Row_Rank, the default offsets and
        // empty lists, so every cell gets code 0. Overlapping rectangles can add a cell twice,
        // which the Contains checks in Awake tolerate.
        switch (CreatBuilding.buildLv){
            case 1:
                ShiftX = 3.0f;//偏移坐标
                ShiftY = 51.0f;
                Row_Rank = new Vector2(20,20);
                for (int x=0; x < 20; x++) {
                    for (int y=0; y<20; y++) {
                        // Bounds are strict, so this rectangle covers x 2 to 6 and y 3 to 12.
                        if (x>1 && x<7 && y>2 && y<13) {
                            typeA.Add(new Vector2(x,y));
                        }

                        if (x>8 && x<20 && y>-1 && y<3) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 13 && y > 4 && y<10) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 5 && x < 15 && y > 12 && y < 20) {
                            typeA.Add(new Vector2(x, y));
                        }

                        // typeC covers x 14 to 18 and y 3 to 9, with row y 6 left out.
                        if (x > 13 && x < 19 && y > 2 && y < 10 && y!=6) {
                            typeC.Add(new Vector2(x,y));
                        }
                    }
                }
            break;

            case 2:
                ShiftX = 3.0f;//偏移坐标
                ShiftY = 51.0f;
                Row_Rank = new Vector2(20, 20);
                for (int x = 0; x < 20; x++) {
                    for (int y = 0; y < 20; y++) {
                        // Level 2 differs from level 1 only in this rectangle, which now starts at
                        // y 0.
                        if (x > 1 && x < 7 && y > -1 && y < 13) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 20 && y > -1 && y < 3) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 13 && y > 4 && y < 10) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 5 && x < 15 && y > 12 && y < 20) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 13 && x < 19 && y > 2 && y < 10 && y != 6) {
                            typeC.Add(new Vector2(x, y));
                        }
                    }
                }
           break;

           case 3:
                ShiftX = 3.0f;//偏移坐标
                ShiftY = 51.0f;
                Row_Rank = new Vector2(20, 20);
                for (int x = 0; x < 20; x++) {
                    for (int y = 0; y < 20; y++) {
                        if (x > 1 && x < 7 && y > -1 && y < 13) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 20 && y > -1 && y < 3) {
                            typeA.Add(new Vector2(x, y));
                        }

                        // Level 3 widens this rectangle to start at y 3 instead of y 5.
                        if (x > 8 && x < 13 && y > 2 && y < 10) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 5 && x < 15 && y > 12 && y < 20) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 13 && x < 19 && y > 2 && y < 10 && y != 6) {
                            typeC.Add(new Vector2(x, y));
                        }
                    }
                }
              break;

                case 4:
                ShiftX = 3.0f;//偏移坐标
                ShiftY = 51.0f;
                Row_Rank = new Vector2(20, 20);
                for (int x = 0; x < 20; x++) {
                    for (int y = 0; y < 20; y++) {
                        if (x > 1 && x < 7 && y > -1 && y < 13) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 20 && y > -1 && y < 3) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 13 && y > 2 && y < 10) {
                            typeA.Add(new Vector2(x, y));
                        }

                        // Level 4 extends this rectangle to x 19.
                        if (x > 5 && x < 20 && y > 12 && y < 20) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 13 && x < 19 && y > 2 && y < 10 && y != 6) {
                            typeC.Add(new Vector2(x, y));
                        }
                    }
                }
               break;

                case 5:
                ShiftX = 3.0f;//偏移坐标
                ShiftY = 51.0f;
                Row_Rank = new Vector2(20, 20);
                for (int x = 0; x < 20; x++) {
                    for (int y = 0; y < 20; y++) {
                        // Level 5 covers the whole left band, x 0 to 6, for every y.
                        if (x > -1 && x < 7 && y > -1 && y < 20) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 6 && x < 20 && y > 12 && y < 20) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 8 && x < 13 && y > -1 && y < 10) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 12 && x < 20 && y > -1 && y < 3) {
                            typeA.Add(new Vector2(x, y));
                        }

                        if (x > 13 && x < 19 && y > 2 && y < 10 && y != 6) {
                            typeC.Add(new Vector2(x, y));
                        }
                    }
                }
                break;

            default:
            break;
        }

        // Only the background at index buildLv-1 stays active; a level of 0, or one past the
        // array's end, hides them all.
        for (int a = 0; a < mapground.Length; a++) {
            if (a == CreatBuilding.buildLv - 1) {
                mapground[a].SetActive(true);
            } else {
                mapground[a].SetActive(false);
            }
        }
    }

    public void OnDragMove(List<int> canType,Vector2 zgs,Transform moveObj) {
        BuilObj = moveObj;//保存当前拖动物体
        obj.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) - dic_point;//将物体与当前鼠标拖动保持一致
        if (BuilObj != null) {
            // Every cell is scanned. Each cell whose local position lies within half a cell height
            // of obj (53 with the default wide) snaps the building, reruns the check and
            // overwrites saveVec, so the last match in scan order wins. If no cell is in range,
            // BuilObj, saveVec and canBuild keep their previous values.
            for (int i = 0; i < Row_Rank.x; i++) {
                for (int j = 0; j < Row_Rank.y; j++) {
                    //此类型可建造？
                    if (MapVec[i, j] != null && Vector3.Distance(MapVec[i, j].transform.localPosition, obj.localPosition) < wide.y / 2.0f) {

                        //格子相应位置，变色
                        BuilObj.localPosition = (MapVec[i, j].transform.localPosition);
                        ChageCanBuild(i, j ,canType,zgs);
                        saveVec = new Vector2(i, j);//保存位置信息，用于判定放置建筑
                    }
                }
            }
        }
    }

    //格子相应位置，变色
    public void ChageCanBuild(int x_, int y_,List<int> canType,Vector2 占格数) {
        // Starts false, so any exception below leaves the building unplaceable; this covers a
        // footprint that runs past the grid or onto the null extra column.
        canBuild = false;
        try {
            panduan = true;

            //占格数判定
            for (int xx = x_; xx < x_ + (int)占格数.x; xx++) {
                for (int yy = y_; yy < y_ + (int)占格数.y; yy++) {
                    if (!canType.Contains(MapVec[xx, yy]._Type) || MapVec[xx, yy].hadbuild) {
                        panduan = false;
                        // This break leaves only the inner loop; the outer loop keeps going, but
                        // panduan cannot become true again.
                        break;
                    }
                }
            }
            
            if (panduan) {
                canBuild = true;//可创建
            } else {
                canBuild = false;
            }
        } catch { }
    }

    /// <summary>
    /// 标记占领格子
    /// </summary>
    public void SaveBuild(Vector2 占格数,Vector2 nowvec) {
        try {
            // Marks the same footprint that ChageCanBuild checks. If an index falls outside the
            // grid, cells already visited stay marked and the rest are skipped by the empty catch.
            for (int xx = (int)nowvec.x; xx < (int)nowvec.x + (int)占格数.x; xx++) {
                for (int yy = (int)nowvec.y; yy < (int)nowvec.y + (int)占格数.y; yy++) {
                    MapVec[xx, yy].hadbuild = true;
                }
            }
        }catch{ }
    }
    /// <summary>
    /// 释放格子区域
    /// </summary>
    public void DeletBuild(Vector2 占格数,Vector2 oldvec) {
        try {
            // Clears the footprint; on out-of-range cells, the same partial behaviour as SaveBuild
            // applies.
            for (int xx = (int)oldvec.x; xx < (int)oldvec.x + (int)占格数.x; xx++) {
                for (int yy = (int)oldvec.y; yy < (int)oldvec.y + (int)占格数.y; yy++) {
                    MapVec[xx, yy].hadbuild = false;
                }
            }
        } catch { }
    }
}
