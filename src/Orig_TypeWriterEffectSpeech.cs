/*
 * Does the same typewriter reveal as Orig_TypeWriterEffect, but its text comes from
 * ThisGameGlobal.mOrigTypeWriterEffectSpeech. On the first FixedUpdate it raises isMessageSending,
 * records the text length and wraps the text. Each later step adds at most one character once
 * Time.time passes the stored deadline. At the end it clears the sending and mute flags, starts
 * the wait blink when isMessageWaiting is set, and destroys itself.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a label will create a typography effect -- letters will slowly appear one at a time.
/// </summary>

[RequireComponent(typeof(UILabel))]
[AddComponentMenu("NGUI/Examples/Typewriter Effect")]
public class Orig_TypeWriterEffectSpeech : MonoBehaviour
{
	public int charsPerSecond = 60;

	UILabel mLabel;
	string mText;
	int mOffset = 0;
	float mNextChar = 0f;
    int seCount;

    void FixedUpdate ()
	{
		if (mLabel == null)
        {
            ThisGameGlobal.isMessageSending = true;
            ThisGameGlobal.messageSize = ThisGameGlobal.mOrigTypeWriterEffectSpeech.Length;

            charsPerSecond = ThisGameGlobal.charsPerSecond;
            mLabel = GetComponent<UILabel>();
            mLabel.supportEncoding = false;
            mLabel.symbolStyle = UIFont.SymbolStyle.None;
            Vector2 size = mLabel.cachedTransform.localScale;
            mLabel.font.WrapText(ThisGameGlobal.mOrigTypeWriterEffectSpeech, out mText, mLabel.lineWidth / size.x, mLabel.lineHeight / size.y, mLabel.maxLineCount, false, UIFont.SymbolStyle.None);
        }

		if (mOffset < mText.Length)
        {
            if (mNextChar <= Time.time)
            {
                // Clamped so that a global speed of 0 or less becomes 1 character per second
                // instead of dividing by zero below.
                charsPerSecond = Mathf.Max(1, charsPerSecond);

                // Automatic typing via FixedUpdates
                float delay = 1f / charsPerSecond;
                char c = mText[mOffset];
                // Example at 30 per second: a normal character holds the next one back by 1/30 s,
                // and a line break by 4/30 s.
                if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
                mNextChar = Time.time + delay;
                mLabel.text = mText.Substring(0, ++mOffset);

                seCount++;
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
            // 処理を終了する
            ThisGameGlobal.isMessageSending = false;
            if (ThisGameGlobal.isMessageWaiting)
            {
                // 点滅表示を開始する
                MessageWindowControl.displayMessageWait();
            }
            ThisGameGlobal.muteMessageSE = false;
            // Only this component is removed; the label keeps the full text.
            Destroy(this);
		}
	}
}
