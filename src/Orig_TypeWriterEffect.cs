/*
 * Reveals the shared string ThisGameGlobal.mOrigTypeWriterEffectMsg on this object's UILabel one
 * character at a time, with a step sound, and then removes itself. Setup runs lazily on the first
 * FixedUpdate: it raises isMessageSending and wraps the text to the label's size. At most one
 * character is added per fixed step. When the text is done it clears isMessageSending and
 * muteMessageSE, starts the wait blink if isMessageWaiting is set, and destroys only this
 * component.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a label will create a typography effect -- letters will slowly appear one at a time.
/// </summary>

[AddComponentMenu("NGUI/Examples/Typewriter Effect")]
[RequireComponent(typeof(UILabel))]
public class Orig_TypeWriterEffect : MonoBehaviour
{
	public int charsPerSecond = 60;

	UILabel mLabel;
	string mText;
	int mOffset = 0;
	float mNextChar = 0f;
    int seCount;

    void FixedUpdate ()
	{
		// mLabel doubles as the first-run flag, so the global string is read and wrapped only once
		// per component.
		if (mLabel == null)
        {
            ThisGameGlobal.isMessageSending = true;
            ThisGameGlobal.messageSize = ThisGameGlobal.mOrigTypeWriterEffectMsg.Length;

            charsPerSecond = ThisGameGlobal.charsPerSecond;
            mLabel = GetComponent<UILabel>();
            mLabel.supportEncoding = false;
            mLabel.symbolStyle = UIFont.SymbolStyle.None;
            Vector2 size = mLabel.cachedTransform.localScale;
            mLabel.font.WrapText(ThisGameGlobal.mOrigTypeWriterEffectMsg, out mText, mLabel.lineWidth / size.x, mLabel.lineHeight / size.y, mLabel.maxLineCount, false, UIFont.SymbolStyle.None);
        }

        if (mOffset < mText.Length)
        {
            if (mNextChar <= Time.time)
            {
                charsPerSecond = Mathf.Max(1, charsPerSecond);

                // Automatic typing via FixedUpdates
                float delay = 1f / charsPerSecond;
                char c = mText[mOffset];
                // The delay depends on the character being revealed: at 60 per second a letter
                // waits 1/60 s, and a '.', '!', '?' or line break waits 4/60 s.
                if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
                mNextChar = Time.time + delay;
                mLabel.text = mText.Substring(0, ++mOffset);

                seCount++;
                // The sound plays on every second character, and the count still advances while
                // the sound is muted.
                if (seCount > 1)
                {
                    if (!ThisGameGlobal.muteMessageSE)
                    {
                        Module_ThisGame.audioSE_PlayForMessageSE("messageStepSE");//ティッキー
                    }
                    seCount = 0;
                }
            }
        }
        else
        {
            // メッセジージ表示が完了したら、停止処理を行う
            // Finished -- clean up
            ThisGameGlobal.isMessageSending = false;
            if (ThisGameGlobal.isMessageWaiting)
            {
                // 点滅表示を開始する
                MessageWindowControl.displayMessageWait();
            }
            ThisGameGlobal.muteMessageSE = false;
            Destroy(this);
        }
	}
}
