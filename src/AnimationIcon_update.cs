/*
 * Fills the two-slot animator array from this object and its children, and swaps the second
 * animator's controller to match iconType. It then enables every animator, so playback starts with
 * the chosen controller.
 */
using UnityEngine;

public class AnimationIcon_update : MonoBehaviour 
{//------------------------------//
    
    public int iconType;
    GameObject gObj;
    
    
    public Animator[] anim = new Animator[2];


    //------------------------------//
    void Start()
    {
        gObj = gameObject;

        // アニメーター取得
        int count = 0;
        // Slots fill in the order Unity returns the animators, so anim[1] is the second one found.
        foreach ( Animator _iAnim in GetComponentsInChildren<Animator>() )
        {
            anim[count] = _iAnim;
            ++count;
        }
        
        // アニメーション切り替え
        setAnimation(iconType);

        
        // アニメーション始動
        for ( int i=0; i < anim.Length; ++i )
        {
            
            anim[i].enabled = true;
        }
    }


    //------------------------------//
    void Update()
    {

    }


    //------------------------------//
    // アニメーションのロード
    //------------------------------//
    public void setAnimation( int _animType )
    {

        // Only types 0 and 1 load a controller; any other value leaves anim[1] as it was.
        switch ( _animType )
        {
            // 飛行機
            case 0:
            anim[1].runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Sprites/Ending/そのた_plane");
            break;

            // 首
            case 1:
            anim[1].runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Sprites/Ending/そのた_neck");
            break;
        }
    }
    
}
