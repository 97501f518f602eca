/*
 * Fades a sprite in, holds it, fades it out and then destroys its object. Three counters drive
 * this, stepped once per physics tick in fade-in, fade-out, wait order.
 */
using UnityEngine;

public class BackGroundBlack_update : MonoBehaviour {

    //-----------------------//
    GameObject gObj;
    SpriteRenderer spr;
    Transform tf;
    Color col;
    public int fadeInCount;
    public int fadeOutCount;
    public int fadeInOutWaitCount;

    //-----------------------//
    void Start() 
    {
        gObj = gameObject;
        spr = GetComponent<SpriteRenderer>();
        col = spr.color;
        tf = GetComponent<Transform>();

        // These values overwrite anything set in the Inspector; thirty steps of 0.04 raise alpha
        // by 1.2 and forty steps lower it by 1.6.
        fadeInCount = 30;
        fadeOutCount = 40;
        fadeInOutWaitCount = 10;
    }// Start


    //-----------------------//
    void FixedUpdate()
    {
        updateFadeIn();
        updateFadeOut();
        updateFadeInOutWait();
    }


    //-----------------------//
    public void updateFadeIn()
    {
        if ( fadeInCount == 0 ) { return; }

        fadeInCount--;
        col.a += 0.04f;
        spr.color = col;
    }


    //-----------------------//
    public void updateFadeOut()
    {
        // Fade-out begins only after fade-in and the hold counter have both reached zero.
        if( fadeInCount > 0 ) { return; }
        if( fadeInOutWaitCount > 0 ) { return; }
        if( fadeOutCount == 0 ) { return; }
        
        col.a -= 0.04f;
        spr.color = col;

        fadeOutCount--;
        
        // The object is destroyed on the same tick the last alpha step is written.
        if( fadeOutCount == 0 )
        {
            Destroy(gObj);
        }
    }


    //-----------------------//
    public void updateFadeInOutWait()
    {
        if( fadeInCount > 0 ) { return; }
        if( fadeInOutWaitCount == 0 ) { return; }

        fadeInOutWaitCount--;
    }

    //-----------------------//

}// Class
