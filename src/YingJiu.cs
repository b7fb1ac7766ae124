/*
 * Runs a health bar: Start sets Life to 1000, records the bar's width and keeps the bar facing the
 * Player. Each OnHert message takes damage from the text before '_' and shrinks the bar.
 */
using UnityEngine;

public class YingJiu : MonoBehaviour {

    public Transform xuetiao;
    public int Life = 100;
    private float tag_len;
    private float old_life;
    private Transform player;
	void Start () {
        Life = 1000;
        tag_len = xuetiao.localScale.x;
        old_life = Life * 1f;
        player = GameObject.FindWithTag("Player").transform;
        xuetiao.renderer.material.color= new Color(0.2f,0.8f,1,1);
        xuetiao.LookAt(player);
	}
    void FixedUpdate()
    {

        xuetiao.LookAt(player);
    }
    void OnHert(string str)
    {
        string[] aa = str.Split('_');
        if (Life > 0)
        {
            Life -= int.Parse(aa[0]);

            // The width scales with the remaining share of life. Example: 250 damage from 1000
            // leaves 750, or 0.75 of the starting width.
            xuetiao.transform.localScale = new Vector3(tag_len * Life / old_life, xuetiao.localScale.y, 1);
        }
        if (Life <= 0)
        {
            xuetiao.transform.localScale = new Vector3(0, 0, 1);
        }
    }
}
