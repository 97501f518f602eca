/*
 * Sound setting toggle: settingType 0 switches background music and 1 switches sound effects. A
 * click flips the matching global off flag, swaps the sprite, applies the volume and saves, and
 * then buttonCount holds the button idle for 30 ticks. Its own updateCursor picks hover sprites
 * from the four file name fields according to the current on/off state.
 */
using UnityEngine;

// --------------------------------------
// ボタンで選択を行う
// --------------------------------------

// =========================
// public class SettingMusic
// =========================
public class SettingMusic : ButtonCommon
{
    /// <summary>
    /// Cooldown ticks after a toggle; reaching 0 clears isPushed and isPushing so the next click is
    /// taken.
    /// </summary>
    public int buttonCount;
    /// <summary>
    /// 0 for music, 1 for sound effects. With any other value a click toggles nothing and changes
    /// no sprite, but it still saves and starts the cooldown.
    /// </summary>
    public int settingType = 0;
    public string  unselectedFileName = string.Empty;
    public string  selectedFileName = string.Empty;
    public string  unselectedFileName_OFF = string.Empty;
    public string  selectedFileName_OFF = string.Empty;

    // -------------------------------
    // 初期化
    // -------------------------------
    private void Start()
    {
        gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        
        isSelected = false;
        isPushed = false;
        isVisible = true;
        
        // Settings are loaded before setInitialSprite so the first sprite matches the saved on/off
        // flags.
        Module_ThisGame.loadData(1);
        setInitialSprite();
    }
    
    // -------------------------------
    // アップデート
    // -------------------------------
    private void FixedUpdate()
    {
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
        // The cooldown is checked after waitTime, so both must reach 0 before input is read.
        if(buttonCount > 0)
        {
            buttonCount--;
            if(buttonCount == 0)
            {
                isPushed = false;
                isPushing = false;
            }
            return;
        }
        
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            if(ThisGameGlobal.isFailed != 0)
                return;
            
            string fileName = "Sprites/Stage/";
            switch(settingType)
            {
            case 0:
                // After the flip the sprite uses selectedFileName_OFF while music is on and
                // unselectedFileName_OFF while it is off.
                ThisGameGlobal.isBGMOFF = !ThisGameGlobal.isBGMOFF;

                if(!ThisGameGlobal.isBGMOFF)
                    fileName += selectedFileName_OFF;
                else
                    fileName += unselectedFileName_OFF;
                spr.sprite = Module_ThisGame.getSpriteFromSingle(fileName);
                break;
            case 1:
                ThisGameGlobal.isSEOFF = !ThisGameGlobal.isSEOFF;
                
                if(!ThisGameGlobal.isSEOFF)
                    fileName += selectedFileName_OFF;
                else
                    fileName += unselectedFileName_OFF;
                spr.sprite = Module_ThisGame.getSpriteFromSingle(fileName);
                break;
            }
            setVolume();
            
            isPushed = true;
            // isPushed stays true for the 30-tick cooldown, which also keeps updateCursor from
            // changing the hover state.
            buttonCount = 30;
        }
    }
    
    /// <summary>
    /// Hover handling with sprites chosen per setting. It returns early while hidden, while a
    /// selection object is active, or while pushing or pushed. Otherwise, entering this object
    /// loads selectedFileName when on or selectedFileName_OFF when off, leaving loads
    /// unselectedFileName or unselectedFileName_OFF, and both play the b_070 sound.
    /// </summary>
    public void updateCursor(bool _visible = true)
    {
        if(!isVisible)
            return;
        
        if(ThisGameGlobal.isSelectionObject)
            return;
        
        if(isPushing)
            return;
        
        if(isPushed)
            return;
        
        if(ThisGameGlobal.collid2d)
        {
            
            if(ThisGameGlobal.collid2d.gameObject == gObj)
            {
                // With _visible false, isSelected is updated without any sound or sprite change.
                if(!isSelected && _visible)
                {
                    Module_ThisGame.audioSE_Play("b_070", "SE");
                    string fileName = "Sprites/Stage/";
                    switch(settingType)
                    {
                    case 0:
                        if(!ThisGameGlobal.isBGMOFF)
                            fileName += selectedFileName;
                        else
                            fileName += selectedFileName_OFF;
                        break;
                    case 1:
                        if(!ThisGameGlobal.isSEOFF)
                            fileName += selectedFileName;
                        else
                            fileName += selectedFileName_OFF;
                        break;
                    }
                    spr.sprite = Module_ThisGame.getSpriteFromSingle(fileName);
                }
                isSelected = true;
            }
            else
            {
                if(isSelected && _visible)
                {
                    Module_ThisGame.audioSE_Play("b_070", "SE");
                    string fileName = "Sprites/Stage/";
                    switch(settingType)
                    {
                    case 0:
                        if(!ThisGameGlobal.isBGMOFF)
                            fileName += unselectedFileName;
                        else
                            fileName += unselectedFileName_OFF;
                        break;
                    case 1:
                        if(!ThisGameGlobal.isSEOFF)
                            fileName += unselectedFileName;
                        else
                            fileName += unselectedFileName_OFF;
                        break;
                    }
                    spr.sprite = Module_ThisGame.getSpriteFromSingle(fileName);
                }
                isSelected = false;
            }
            
            return;
        }
        
        // With nothing under the pointer, the button is deselected through setVisible(2) instead
        // of a sprite swap.
        if(isSelected && _visible)
        {
            Module_ThisGame.audioSE_Play("b_070", "SE");
            setVisible(2);
        }
        isSelected = false;

    }
    
    // -----------
    // 音量調整
    // -----------
    private void setVolume()
    {
        // Music volume is 0.3 when on and 0 when off; for sound effects, setSEVolume receives true
        // when they are off. Either way the settings are saved with saveData(1).
        switch(settingType)
        {
        case 0:
            if(!ThisGameGlobal.isBGMOFF)
                Module_ThisGame.setBGMVolume(0.3f);
            else
                Module_ThisGame.setBGMVolume(0.0f);
            break;
        case 1:
            if(!ThisGameGlobal.isSEOFF)
                Module_ThisGame.setSEVolume(false);
            else
                Module_ThisGame.setSEVolume(true);
            break;
        }
        Module_ThisGame.saveData(1);
    }
    
    /// <summary>
    /// Sets the starting sprite with the same mapping as a click: selectedFileName_OFF when the
    /// sound is on, unselectedFileName_OFF when it is off.
    /// </summary>
    private void setInitialSprite()
    {
        string fileName = "Sprites/Stage/";
        switch(settingType)
        {
        case 0:
            if(ThisGameGlobal.isBGMOFF)
                fileName += unselectedFileName_OFF;
            else
                fileName += selectedFileName_OFF;
            spr.sprite = Module_ThisGame.getSpriteFromSingle(fileName);
            break;
        case 1:
            if(ThisGameGlobal.isSEOFF)
                fileName += unselectedFileName_OFF;
            else
                fileName += selectedFileName_OFF;
            spr.sprite = Module_ThisGame.getSpriteFromSingle(fileName);
            break;
        }
    }
};
