/*
 * Fires a machine gun automatically. On each attack_rate tick in FixedUpdate it casts a ray
 * through the crosshair with a small random spread and damages any Enemy it hits. While a short
 * hit memory lasts, it also drives the gun animation, muzzle effect, sound, camera shake and shell
 * ejection. The LineRenderer tracer is updated every physics step, moving its start toward the
 * last hit point.
 */
using System;

using UnityEngine;

public class LuQiFire : MonoBehaviour {
    public int attack_hert = 10;

    public float attack_rate = 0.2f;

    public float lineSpeed = 0.2f;

    private Transform zhunxing;

    public GameObject fire_boom;

    public GameObject blood;

    private Vector2 add_move;

    public PlayerControl player;

    private float nextdo;

    public Camera Mycamera;

    public Transform jiatelin;

    public GameObject part;

    private LineRenderer line;

    private Vector3 nowpoint;

    private Vector3 endpoint;

    public Rigidbody ke;

    public Transform kepoint;

    private RaycastHit hit;

    private float fireChache;

    private void Start() {
        // Damage grows with user level, and integer division drops the half level. For example,
        // level 9 gives (4 + 10) * 2 = 28.
        attack_hert = ((UserBo.ub.userLv / 2) + 10) * 2;

        zhunxing = transform;

        line = zhunxing.GetComponent<LineRenderer>();
    }

    private void FixedUpdate() {
        if (Time.time > nextdo) {
            nextdo = Time.time + attack_rate;

            // The crosshair's local position is divided by the screen size and offset by roughly
            // 0.5. A crosshair at local (0,0) therefore aims at the viewport center, give or take
            // 0.02 on each axis.
            Ray ray = Mycamera.ViewportPointToRay(new Vector3((zhunxing.localPosition.x / Screen.width) + UnityEngine.Random.Range(0.48f, 0.52f), (zhunxing.localPosition.y / Screen.height) + UnityEngine.Random.Range(0.48f, 0.52f), 0));

            if (Physics.Raycast(ray, out hit)) {
                if (hit.transform.tag == "Enemy") {
                    nowpoint = part.transform.position;

                    endpoint = hit.point;

                    hit.transform.SendMessage("BeHert", attack_hert);

                    // Blood is not spawned for these named targets.
                    if (hit.transform.name != "YouTong(Clone)" && hit.transform.name != "Trigger" && hit.transform.name != "AddGold") {
                        Instantiate(blood, hit.point, Quaternion.identity);
                    }

                    // fireChache acts as a hit memory: it is set to 1 on a hit and reduced by the
                    // step delta on each missed tick. With Unity's default 0.02 s fixed step, that
                    // lasts about 50 missed ticks.
                    fireChache = 1;
                }
                else {
                    // A miss first stops the gun. If fireChache is still positive, the block below
                    // restarts the firing effects on the same tick.
                    jiatelin.animation.CrossFade("over");

                    part.SetActive(false);

                    if (fireChache > 0) fireChache -= Time.deltaTime;
                }

                if (fireChache > 0) {
                    if (!Mycamera.animation.IsPlaying("doudong2")) {
                        Mycamera.animation.Play("doudong2");
                    }

                    jiatelin.animation.Play("attack");

                    audio.Play();

                    part.SetActive(true);

                    if (ke != null && kepoint != null) {
                        Rigidbody kes = Instantiate(ke, kepoint.position, kepoint.rotation) as Rigidbody;

                        // Shells leave along kepoint's forward axis at 3 or 4 units per second,
                        // because the integer Random.Range excludes 5.
                        kes.velocity = kepoint.TransformDirection(Vector3.forward * UnityEngine.Random.Range(3, 5));
                    }
                }
                else {
                    jiatelin.animation.CrossFade("over", 0.4f);

                    part.SetActive(false);
                }
            }
        }

        // Runs every physics step, not only on ticks, so the tracer start slides lineSpeed units
        // per step toward the hit point.
        nowpoint = Vector3.MoveTowards(nowpoint, endpoint, lineSpeed);

        line.SetPosition(0, nowpoint);

        line.SetPosition(1, endpoint);
    }
}
