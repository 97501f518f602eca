/*
 * Removes its object after a fixed lifetime: a countdown set to 100 in Start drops once per
 * FixedUpdate and destroys the object on the hundredth physics tick.
 */
using UnityEngine;

public class DamageEffect_update : MonoBehaviour
{

    //-------------------------//
    GameObject gObj;
    SpriteRenderer spr;
    Transform tf;
    int framecount;

    //-------------------------//
    void Start() 
    {
        gObj = gameObject;
        spr = GetComponent<SpriteRenderer>();
        tf = GetComponent<Transform>();

        framecount = 100;    
    }

    //-------------------------//
    void FixedUpdate() 
    {
        framecount--;
        if ( framecount == 0 )
        {
            Destroy(gObj);
        }
    }
}// Class
