/*
 * Picks language-specific art at start. It uses index 0 of pics and spAtla for Chinese and index 1
 * for any other language, applied to whichever UITexture or UISprite is on this object.
 */
using UnityEngine;

public class LoactionPic : MonoBehaviour {
    public UITexture pic;

    public UISprite sp;

    public Texture2D[] pics;

    public UIAtlas[] spAtla;

    private void Start() {
        // A component on this object overrides the Inspector reference. If neither component
        // exists and none is assigned, nothing is changed.
        if (gameObject.GetComponent<UITexture>()) {
            pic = gameObject.GetComponent<UITexture>();
        }

        if (gameObject.GetComponent<UISprite>()) {
            sp = gameObject.GetComponent<UISprite>();
        }

        if (Localization.language == "中文") {
            if (pic != null) {
                pic.mainTexture = pics[0];
            }

            if (sp != null) {
                sp.atlas = spAtla[0];
            }
        }
        else {
            if (pic != null) {
                pic.mainTexture = pics[1];
            }

            if (sp != null) {
                sp.atlas = spAtla[1];
            }
        }
    }
}
