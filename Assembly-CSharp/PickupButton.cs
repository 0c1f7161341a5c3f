/*
 * Touch button that sizes and places its GUITexture from the screen every frame, then checks each
 * touch. A new touch inside it posts "Pickupz" and shows PickupTexture, and any other touch posts
 * "Pickupzn" and shows PickupNot, so the last touch in the list decides the final texture.
 */
using UnityEngine;
using System;

[Serializable]
[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
public class PickupButton : MonoBehaviour
{
    int touchCount;

    public Texture2D PickupTexture;

    public Texture2D PickupNot;

    public float posx;

    public float posy;

    public float wid;

    public float heig;

    public void Update(){

        Rect inset = guiTexture.pixelInset;
        // The four fields are divisors: a width of 1280 with wid 8 gives 160 px, and a half-width
        // of 640 with posx 4 puts x at 160.
        inset.width = Screen.width/ wid;
        inset.height = Screen.height/ heig;
        inset.x = (Screen.width)/2 / posx;
        inset.y = (Screen.height)/2 / posy;
        guiTexture.pixelInset = inset;

        for (int i = 0; i < Input.touchCount; i++) {

            var touch = Input.GetTouch(i);

            if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) {

                touchCount++;

                NotificationCenter.DefaultCenter().PostNotification(this, "Pickupz");
                guiTexture.texture = PickupTexture;

            } else{

                NotificationCenter.DefaultCenter().PostNotification(this, "Pickupzn");
                guiTexture.texture = PickupNot;

            }
        }
    }
}
