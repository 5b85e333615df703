/*
 * Receives pointer events on a card area and turns horizontal drags into small pixel offsets for
 * the LotteryCardDragManager. It also tells the manager whether the pointer is held down, so the
 * manager can snap the cards after release. manager must be assigned before any event arrives.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LotteryCardDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public LotteryCardDragManager manager;
    
    float beginPosX;        //起始触摸位置
    float lastMousePosX;    //上一次移动位置
    float offsetX;          //偏移量

    float touchPosX;
    float distanceX;

    public void OnDrag(PointerEventData eventData)
    {
        // A changed pressPosition means a new press, so the baseline resets; within one drag,
        // offsets are measured from the last reported position.
        if (beginPosX != eventData.pressPosition.x)
        {
            beginPosX = eventData.pressPosition.x;
            lastMousePosX = beginPosX;
        }

        touchPosX = eventData.position.x;
        distanceX = touchPosX - lastMousePosX;

        //1像素的误差
        if (distanceX > 1 || distanceX < -1)
        {
            offsetX = touchPosX - lastMousePosX;
            lastMousePosX = touchPosX;

            manager.Drag(offsetX);
            offsetX = 0;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Every press starts a new drag, measured from where it was pressed.
        lastMousePosX = eventData.pressPosition.x;
        // While isPress is true, the manager's Update does not snap the cards.
        manager.isPress = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        manager.isPress = false;
    }
}
