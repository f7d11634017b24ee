/*
 * Shows a fixed set of text messages in turn, with the next shown only after a cooldown has passed
 * and while the shared GUI message display is idle.
 */
using UnityEngine;

public class TextMessagePool
{
    private GUIMessage guiMessage;
    private TextMessageEntity[] messages;

    public float minSecondsBetweenMessage;

    private float nextValidTimeToShowMessage;

    private int nextMessageIndex;

    public TextMessagePool(float _minSecondsBetweenMessage, params TextMessageEntity[] _messages)
    {
        guiMessage = Manager.instance.GUIMessage;

        messages = _messages;

        minSecondsBetweenMessage = _minSecondsBetweenMessage;

        nextValidTimeToShowMessage = 0;
    }

    public bool ShowIfCan()
    {
        // Zero means no message has been shown yet, so the first call may show one right away.
        if(nextValidTimeToShowMessage == 0)
        {
            nextValidTimeToShowMessage = Time.time;
        }

        if(Time.time < nextValidTimeToShowMessage)
        {
            return false;
        }

        if (guiMessage.isProcessingAMessage())
        {
            return false;
        }

        messages[nextMessageIndex].Show();
        // The index wraps around: with 3 messages it goes 0, 1, 2, 0.
        nextMessageIndex = (nextMessageIndex + 1) % messages.Length;
        nextValidTimeToShowMessage = Time.time + minSecondsBetweenMessage;

        return true;
    }
}
