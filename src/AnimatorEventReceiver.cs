using UnityEngine;
using System;
using System.Collections.Generic;

public class AnimatorEventObject
{
    public int storeId;
    public string eventId;
    public float stageId;
    public UnityEngine.Object extra;
	public Animator animator;
	public AnimationClip clip;
}

public class AnimatorEventReceiver : MonoBehaviour
{
    // Create a delegate for the TextChanged event, this will be the prototype of the function lisner will have to create
    public delegate void EventListener(AnimatorEventObject obj);
    // Set up a private variable that will allow us to store a funtion
    public EventListener listener = null;

    private int count = 0;
    private Dictionary<int, AnimatorEventObject> dict = new Dictionary<int, AnimatorEventObject>();

    /// <summary>
    /// eventString is "storeId:stageId". For example, "3:0.5" sets object 3's stageId to 0.5 and
    /// passes it to the listener. Unknown ids, and calls with no listener, are ignored. stageId is
    /// parsed with the current culture, and malformed text throws.
    /// </summary>
    public void onAnimatorEvent(String eventString)
    {
        // Check is there is aleast one lisner attatched
        if (listener != null)
        {
            string[] args = eventString.Split(':');
            // Broadcast the event to the lisner
            int storeId = System.Convert.ToInt32(args[0], 10);
            float stageId = System.Convert.ToSingle(args[1]);
            // Now call the event, which will involk any mathod tat is subscript to it
            AnimatorEventObject obj = null;
            if(dict.TryGetValue(storeId, out obj))
            {
                obj.stageId = stageId;
                listener.Invoke(obj);
            }
        }
    }

    /// <summary>
    /// Ids start at 0 and rise by one per object. Objects are never removed from the lookup.
    /// </summary>
    public AnimatorEventObject createAnimatorEventObject()
    {
        AnimatorEventObject obj = new AnimatorEventObject();
        obj.storeId = this.count;
        this.dict.Add(this.count, obj);
        this.count++;
        return obj;
    }
}
