/*
 * Steps the ending roll picture through numbered sprites on a fixed-step timer, and can hide part
 * of its own sprite hierarchy. Start fills sprs and tfs from the hierarchy and finds the roll
 * renderer, which FixedUpdate then keeps swapping. invisibleRolls, called from the stage ending
 * scripts, depends on those arrays already being filled by Start.
 */
using UnityEngine;

public class EndingRollUpdate : MonoBehaviour
{

    //オブジェクト
    public GameObject gObj;
    public SpriteRenderer spr;
    public Sprite sp;

    //SpriteRendererで進捗を管理。
    public SpriteRenderer[] sprs = new SpriteRenderer[17]; //シーンへインスタンス化。子の部分のみ
    /// <summary>
    /// Index 0 is this object's own Transform, since GetComponentsInChildren includes the caller
    /// itself.
    /// </summary>
    public Transform[] tfs = new Transform[17]; //シーンへインスタンス化。子の部分のみ
    public int frameCount;
    public int characterPattern;

    // Use this for initialization
    void Start()
    {
        gObj = Module_ThisGame.getGameObjectFromName("roll");
        spr = gObj.GetComponent<SpriteRenderer>();
        int count = 0;
        SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer>();

        foreach (SpriteRenderer _sprite in spriteRenderers)
        {
            sprs[count] = _sprite;
            count++;
        }

        count = 0;

        Transform[] trfs = GetComponentsInChildren<Transform>();

        foreach (Transform _trf in trfs)
        {
            tfs[count] = _trf;
            count++;
        }

        frameCount = 0;
        characterPattern = 1; //1からスタート

    }

    void FixedUpdate()
    {
        int intervalTime = 0;
        frameCount++;
        // Patterns 1 to 5 each last 131 fixed steps, because the counter must exceed the interval;
        // pattern 6 onward lasts 201. For example, pattern 1 becomes 2 on the 131st step.
        if (characterPattern < 6)
        {
            intervalTime = 130;

        }
        else if (characterPattern >= 6)
        {
                intervalTime = 200;
        }

        if (frameCount > intervalTime)
        {
            frameCount = 0;
            characterPattern++;

            //EndingRoll7で止める。
            if(characterPattern>7){
                characterPattern = 7;
            }
            sp = Resources.Load<Sprite>("Sprites/Ending/roll" + characterPattern);
            spr.sprite = sp;

        }


    }

    public void invisibleRolls()
    {
        //スタッフロールをインビジブルする;
        // Hides only the first three renderers found, in hierarchy order.
        for (int i = 0; i < 3; i++)
        {
            sprs[i].color = new Color(1, 1, 1, 0);
        }

        setWindowPosition();

    }

    public void setWindowPosition()
    {
        // Because tfs[0] is the object itself, index 6 is the sixth Transform below it in
        // hierarchy order.
        tfs[6].position = new Vector3(0, -1, 0.7f);
    }
}
