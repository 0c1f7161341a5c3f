using UnityEngine;
using System;

/// <summary>
/// Same layout as PickupButton; pixelInset is a struct, so each edit is assigned back.
/// </summary>
[Serializable]
[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
public class SwapNextButton : MonoBehaviour
{
    int touchCount;

    public Texture2D SwapTexture;

    public Texture2D SwapNot;

    public float posx;

    public float posy;

    public float wid;

    public float heig;

    public void Update(){

        float widthz = Screen.width/ wid;

        Rect inset = guiTexture.pixelInset;
        inset.width = widthz;
        guiTexture.pixelInset = inset;

        var heightz = Screen.height/ heig;

        inset = guiTexture.pixelInset;
        inset.height = heightz;
        guiTexture.pixelInset = inset;

        float borderx = (Screen.width)/2 / posx;

        inset = guiTexture.pixelInset;
        inset.x = borderx;
        guiTexture.pixelInset = inset;

        var bordery = (Screen.height)/2 / posy;

        inset = guiTexture.pixelInset;
        inset.y = bordery;
        guiTexture.pixelInset = inset;

        for (int i = 0; i < Input.touchCount; i++) {

            var touch = Input.GetTouch(i);

            // Only a new touch on the button posts SwapNext; any other touch reverts the image to
            // SwapNot, so the last touch listed decides it.
            if ((touch.phase == TouchPhase.Began) && (GetComponent<GUITexture>().HitTest(touch.position))) {

                touchCount++;

                NotificationCenter.DefaultCenter().PostNotification(this, "SwapNext");
                guiTexture.texture = SwapTexture;

            }else
                guiTexture.texture = SwapNot;
        }
    }
}
