/*
 * Static helpers for scene objects and 2D/3D math. They destroy a transform's children, set an
 * object's layer, place a point at a given distance along a direction, and map screen coordinates
 * from a reference resolution to the current one. The centred mapping is built from
 * TranslationScreen followed by ScaleCoor.
 */
using System ;
using UnityEngine;

// 文件功能 : 数学运算的基类

public class MyTools
{
	public MyTools ( ) { }
    public static string strPrint = "0.0";


    public static void ClearChild ( Transform tf )
    {
        //销毁该节点下的子节点
        int instanceCount = tf.childCount;
        // childCount is read once. Destroy only takes effect at the end of the frame, so the
        // children stay in place and GetChild(i) keeps indexing the original list throughout the
        // loop.
        for (int i = 0; i < instanceCount; ++i)
        {
            UnityEngine.Object.Destroy(tf.GetChild(i).gameObject);
        }
    }
        public static void SetLayerRecursively(GameObject obj, int newLayer)
        {
            //改变该GameObject的Layer
            if (null == obj) { return; }
            // Only this object's layer changes; its children are not visited.
            obj.layer = newLayer;

        }

        public static Vector3 CalculateInsertPoint(
            Vector3 source, Vector3 target, float Range)
        {
            //计算从source指向target方向上距离为Range的坐标
            Vector3 v = target - source;
            // When source equals target the vector is zero and Normalize leaves it zero, so source
            // is returned. For example, source (0,0,0), target (10,0,0) and Range 3 give (3,0,0).
            v.Normalize();
            v *= Range;
            return v + source;
        }
        public static Vector3 GetPointByV3(Vector3 source , Vector3 v , float range)
        {
            // v is a struct passed by value, so normalizing it here leaves the caller's vector
            // unchanged.
            v.Normalize();
            return source + v * range;
        }

        public static Vector2 TranformbyScreen(Vector2 vecOld, float oldx, float oldy, float myx, float myy)
        {
            //给定不同的分辨率与标准的机器屏幕大小比较后进行缩放
            Vector2 vecNew = new Vector2();
            // Each axis is scaled by the ratio of the new size to the reference size. For example,
            // x = 100 with oldx 800 and myx 1600 gives 200. A zero oldx or oldy gives infinity or
            // NaN.
            vecNew.x = vecOld.x * (myx / oldx);
            vecNew.y = vecOld.y * (myy / oldy);
            return vecNew;
        }
        /// <summary>
        /// oldx and oldy act as the centre of the reference screen: the point is first shifted so
        /// that centre is the origin, then scaled by myx/(2·oldx). For example, (500,300) with old
        /// 400,240 and new 1600,960 becomes (100,60) and then (200,120).
        /// </summary>
        public static Vector2 TranformbyScreenByMiddle(Vector2 vecOld, float oldx, float oldy, float myx, float myy)
        {
            //给定不同的分辨率与标准的机器屏幕大小比较后进行缩放
            Vector2 vecNew=new Vector2();        
            //原点移动
            vecNew = TranslationScreen(vecOld, oldx, oldy);
            //缩放比
            float sizex = myx / (oldx * 2.0f);
            float sizey = myy / (oldy * 2.0f);            
            //缩放坐标系
            //传入坐标、比例x方向、比例y方向
            vecNew = ScaleCoor(vecNew,sizex,sizey);
            return vecNew;
        }
        public static Vector2 TranslationScreen(Vector2 vecOld,float mx,float my)
        {
            Vector2 v2=new Vector2();
            v2.x = vecOld.x-mx;
            v2.y = vecOld.y-my;
            return v2;
        }
        public static Vector2 ScaleCoor(Vector2 vecOld,float sizex,float sizey)
        {
            Vector2 v2=new Vector2();
            v2.x = vecOld.x*sizex;
            v2.y = vecOld.y*sizey;
            return v2;
        }
}
