/*
 * Touch button that sizes its GUITexture from the screen each frame. For each touch, it posts
 * "SwapNext" and shows SwapTexture when the touch begins inside the button, or shows SwapNot
 * otherwise; unlike PickupButton, nothing is posted on a miss.
 */
using UnityEngine;
using System;

/// <summary>
/// Same layout as PickupButton; pixelInset is a struct, so the edited copy is assigned back.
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

        Rect inset = guiTexture.pixelInset;
        inset.width = Screen.width/ wid;
        inset.height = Screen.height/ heig;
        // (Screen.width)/2 is integer division before the float division by posx; a zero divisor
        // gives an infinite inset.
        inset.x = (Screen.width)/2 / posx;
        inset.y = (Screen.height)/2 / posy;
        guiTexture.pixelInset = inset;

        for (int i = 0; i < Input.touchCount; i++) {

            var touch = Input.GetTouch(i);

            if ((touch.phase == TouchPhase.Began) && (GetComponent<GUITexture>().HitTest(touch.position))) {

                touchCount++;

                NotificationCenter.DefaultCenter().PostNotification(this, "SwapNext");
                guiTexture.texture = SwapTexture;

            }else
                guiTexture.texture = SwapNot;
        }
    }
}
