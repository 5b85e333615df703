/*
 * Mutable static integer codes, 0 to 6, naming scroll view drag, drop, scrolling and drag-end
 * events and table view touch, cell and recycle events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HandlerEvent
{
    public static int SCROLLVIEW_BEGIN_DRAG  = 0;
    public static int SCROLLVIEW_DROP = 1;
    public static int SCROLLVIEW_SCROLLING = 2;
    public static int SCROLLVIEW_END_DRAG  = 3;

    // Used by the TableView control.
    public static int TABLEVIEW_TOUCHED = 4;
    public static int TABLEVIEW_CELLATINDEX = 5;
    public static int TABLEVIEW_CELL_RECYCLE = 6;
}
