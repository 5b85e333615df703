/*
 * Runs a carousel of 21 child transforms, 11 empty nodes followed by 10 cards, by moving each
 * transform toward the stored pose of a neighbouring slot. Start records each child's local
 * position, scale and rotation as fixed slots. offIndex then chooses which slot each transform
 * heads for. Drags from LotteryCardDrag, Update's snap after release and the keyboard keys A, D
 * and W all move the cards through MoveCards. Once transform 0 is within 10 units of its target,
 * every card snaps into place, the array is re-sorted, curSelectCardIndex shifts by offIndex and
 * the Lua callback runs. Most state is static and shared by every instance, and each Start
 * replaces it.
 */
using UnityEngine;
using LuaInterface;

public class LotteryCardDragManager : MonoBehaviour
{
    [HideInInspector]
    public bool isPress;

    //当前牌子
    [HideInInspector]
    public static int curSelectCardIndex = 1;

    static Transform[] cardsTrans;
    static Vector3[] cardsFixedPos;
    static Vector3[] cardsFixedScale;
    static Vector3[] cardsFixedRotate;

    /// <summary>
    /// Slot shift used by MoveCards: transform i heads for slot (i + offIndex) wrapped around the
    /// 21 slots.
    /// </summary>
    static int offIndex;
    static bool isInPosition = true;

    /// <summary>
    /// Direction of the previous drag step, used to notice when the drag reverses.
    /// </summary>
    int toward;

    readonly string[] cardNames = new string[] { "emptyNode11", "emptyNode10", "emptyNode9", "emptyNode8", "emptyNode7", "emptyNode6", "emptyNode5", "emptyNode4", "emptyNode3", "emptyNode2", "emptyNode1", "cardNode1", "cardNode2", "cardNode3", "cardNode4", "cardNode5", "cardNode6", "cardNode7", "cardNode8", "cardNode9", "cardNode10" };
    //牌子的卡组索引
    static int mMinSelectCardPackageIndex = 1;
    [HideInInspector]
    public static int mMaxSelectCardPackageIndex = 10;
    //抽牌移动完成回调lua
    public static LuaFunction DragEndCallLuaFunction;

    void Start()
    {
        cardsTrans = new Transform[cardNames.Length];
        cardsFixedPos = new Vector3[cardNames.Length];
        cardsFixedScale = new Vector3[cardNames.Length];
        cardsFixedRotate = new Vector3[cardNames.Length];

        for (int i = 0; i < cardNames.Length; i++)
        {
            // Each listed name must exist as a child; the order of the array sets the order of the
            // slots.
            cardsTrans[i] = transform.FindChild(cardNames[i]).transform;
            cardsFixedPos[i] = cardsTrans[i].localPosition;
            cardsFixedScale[i] = cardsTrans[i].localScale;
            cardsFixedRotate[i] = cardsTrans[i].localEulerAngles;
        }
    }
    void Update()
    {
        // After release, each frame covers 40% of the remaining distance until the cards snap.
        if (!isPress && !isInPosition)
        {
            MoveCards(0.4f);
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            MoveCardsLeft();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            MoveCardsRight();
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            mcResetCardPosition();
        }
    }

    float offsetAbs;

    public void Drag(float offset)
    {
        // The offset is halved, then divided by 200 and clamped to 0..1 as the lerp rate: a 40 px
        // step becomes 20, giving a rate of 0.1.
        offset *= 0.5f;
        offsetAbs = Mathf.Abs(offset);
        if (offsetAbs <= 0.0001)
        {
            return;
        }

        //方向
        int o;
        if (offset < 0.0001)
        {
            o = -1;
        }
        else
        {
            o = 1;
        }

        float rate = offsetAbs / 200;
        rate = Mathf.Clamp(rate, 0, 1);//线性差值比例

        // A positive offset (o = 1) only moves the cards while curSelectCardIndex is above the
        // minimum; a negative one only while it is below the maximum.
        if ((o == 1 && curSelectCardIndex > mMinSelectCardPackageIndex)
            || (o == -1 && curSelectCardIndex < mMaxSelectCardPackageIndex))
        {
            // Moving from rest sets offIndex to the drag direction. A reversal mid-move toggles
            // offIndex between 0 and the new direction: dragging right gives 1, then left gives 0
            // and the cards return, then right again gives 1.
            if (isInPosition)
            {
                offIndex = o;
                isInPosition = false;
            }
            else if (toward != o)
            {
                if (offIndex != 0)
                {
                    offIndex = 0;
                }
                else
                {
                    offIndex = o;
                }
            }
            toward = o;

            MoveCards(rate);
        }
    }

    
    static void MoveCards(float rate)
    {
        int index;
        for (int i = 0; i < cardsTrans.Length; i++)
        {
            // The index wraps around: with 21 transforms and offIndex -1, transform 0 targets slot
            // 20.
            index = (i + offIndex + cardsTrans.Length) % cardsTrans.Length;
            cardsTrans[i].localPosition = Lerp(cardsTrans[i].localPosition, cardsFixedPos[index], rate);
            cardsTrans[i].localScale = Lerp(cardsTrans[i].localScale, cardsFixedScale[index], rate);
            cardsTrans[i].localEulerAngles = RotateZLerp(cardsTrans[i].localEulerAngles, cardsFixedRotate[index], rate);
        }

        index = (0 + offIndex + cardsTrans.Length) % cardsTrans.Length;
        // Only transform 0 is measured to decide whether every card has arrived.
        float Distance = Vector3.Distance(cardsTrans[0].localPosition, cardsFixedPos[index]);
        if (Distance < 10)
        {
            isInPosition = true;

            for (int i = 0; i < cardsTrans.Length; i++)
            {
                index = (i + offIndex + cardsTrans.Length) % cardsTrans.Length;
                cardsTrans[i].localPosition = cardsFixedPos[index];
                cardsTrans[i].localScale = cardsFixedScale[index];
                cardsTrans[i].localEulerAngles = cardsFixedRotate[index];
            }

            // Re-sorts the array so cardsTrans[i] again holds the transform now sitting in slot i:
            // after offIndex 1, the new [i] is the old [i-1].
            Transform[] tmpCardsTrans = new Transform[cardsTrans.Length];
            for (int i = 0; i < cardsTrans.Length; i++)
            {
                index = (i - offIndex + cardsTrans.Length) % cardsTrans.Length;
                tmpCardsTrans[i] = cardsTrans[index];
            }
            cardsTrans = tmpCardsTrans;

            // Moving right (offIndex 1) lowers the selected index by one.
            curSelectCardIndex -= offIndex;

            if (DragEndCallLuaFunction == null) return;
            DragEndCallLuaFunction.Call();
        }

    }

    public void MoveCardsLeft()
    {
        // Steps one slot left when below the maximum; the first MoveCards call only moves the
        // cards partway, and Update finishes the snap.
        offIndex = -1;
        if ((offIndex == 1 && curSelectCardIndex > mMinSelectCardPackageIndex)
            || (offIndex == -1 && curSelectCardIndex < mMaxSelectCardPackageIndex))
        {
            isInPosition = false;
            MoveCards(0.4f);
        }
    }

    public void MoveCardsRight()
    {
        offIndex = 1;
        if ((offIndex == 1 && curSelectCardIndex > mMinSelectCardPackageIndex)
            || (offIndex == -1 && curSelectCardIndex < mMaxSelectCardPackageIndex))
        {
            isInPosition = false;
            MoveCards(0.4f);
        }
    }

    static Vector3 Lerp(Vector3 from, Vector3 to, float t)
    {
        Vector3 v3 = from;
        v3.x = Mathf.Lerp(from.x, to.x, t);
        v3.y = Mathf.Lerp(from.y, to.y, t);
        v3.z = Mathf.Lerp(from.z, to.z, t);
        return v3;
    }
    static Vector3 RotateZLerp(Vector3 from, Vector3 to, float t)
    {
        Vector3 v3 = from;
        // Only z is interpolated; x and y keep their current values. A target of 0 with a current
        // angle above 300 becomes 360, so 350 turns toward 360 rather than sweeping back through
        // 180. A current angle below 50 with a target above 300 becomes 360, so 10 heading to 340
        // runs from 360 down.
        to.z = (to.z == 0 && from.z > 300) ? 360 : to.z;
        from.z = (to.z > 300 && from.z < 50) ? 360 : from.z;
        v3.z = Mathf.Lerp(from.z, to.z, t);
        return v3;
    }

    //重置牌的位置
    public static void mcResetCardPosition()
    {
        // Moves the selection back to the minimum: at index 4, offIndex becomes 3, and on arrival
        // curSelectCardIndex drops by 3 to 1.
        if (curSelectCardIndex == mMinSelectCardPackageIndex)
            return;
        SetCurCardPosition(curSelectCardIndex - mMinSelectCardPackageIndex);
    }
    // 根据卡组索引移动牌到指定牌组
    static void SetCurCardPosition(int _offIndex)
    {
        // The first step lerps at 0.1; after that, Update completes the move at 0.4 per frame.
        offIndex = _offIndex;
        isInPosition = false;
        MoveCards(0.1f);
    }
}
