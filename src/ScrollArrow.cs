/*
 * Places two arrow images at opposite ends of a scroll area and shows or hides them from a
 * normalized scroll offset. InitScrollArrow stores the direction and anchors the arrows, at the
 * left and right middle for horizontal and at the top and bottom centre for vertical;
 * UpdateArrowState later relies on that stored direction. Both methods return early when either
 * arrow is unset, and any other direction leaves the arrows unchanged.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrollArrow : MonoBehaviour
{
    [SerializeField]
    private Image m_Arrow_one;

    [SerializeField]
    private Image m_Arrow_two;

    [SerializeField]
    private LayoutRule.Direction m_Direction;

    public void InitScrollArrow( LayoutRule.Direction direction )
    {
        // Stored before the null check, so UpdateArrowState sees the new direction even when the
        // arrows are missing.
        m_Direction = direction;

        if( m_Arrow_one == null || m_Arrow_two == null )
        {
            return;
        }

        RectTransform arrow_one_rect = m_Arrow_one.GetComponent<RectTransform>();

        RectTransform arrow_two_rect = m_Arrow_two.GetComponent<RectTransform>();

        if( direction == LayoutRule.Direction.Horizontal )
        {
            // A pivot x of 1 puts each arrow's right edge on its anchor: arrow one ends at the
            // left edge, outside the rect, while arrow two ends at the right edge, inside it.
            arrow_one_rect.pivot = new Vector2( 1.0f, 0.5f );

            arrow_one_rect.anchorMax = new Vector2( 0.0f, 0.5f );

            arrow_one_rect.anchorMin = new Vector2( 0.0f, 0.5f );

            arrow_one_rect.anchoredPosition3D = Vector3.zero;


            arrow_two_rect.pivot = new Vector2( 1.0f, 0.5f );

            arrow_two_rect.anchorMax = new Vector2( 1.0f, 0.5f );

            arrow_two_rect.anchorMin = new Vector2( 1.0f, 0.5f );

            arrow_two_rect.anchoredPosition3D = Vector3.zero;
        }
        else if(direction == LayoutRule.Direction.Vertical)
        {
            // A pivot y of 0 puts each arrow's bottom edge on its anchor, so arrow one sits just
            // above the top edge.
            arrow_one_rect.pivot = new Vector2(0.5f, 0.0f);

            arrow_one_rect.anchorMax = new Vector2(0.5f, 1.0f);

            arrow_one_rect.anchorMin = new Vector2(0.5f, 1.0f);

            arrow_one_rect.anchoredPosition3D = Vector3.zero;

            
            arrow_two_rect.pivot = new Vector2(0.5f, 0.0f);

            arrow_two_rect.anchorMax = new Vector2(0.5f, 0.0f);

            arrow_two_rect.anchorMin = new Vector2(0.5f, 0.0f);

            // Arrow two rests on the bottom edge, raised 15 units.
            arrow_two_rect.anchoredPosition3D = new Vector3( 0, 15, 0);
        }
    }

    /// <summary>
    /// Hides the arrow at an end the offset has reached and shows it otherwise: the one at the low end
    /// (left, bottom) at 0.15 or less, the one at the high end (right, top) at 0.95 or more.
    /// </summary>
    public void UpdateArrowState( float offest )
    {
        if( m_Arrow_one == null || m_Arrow_two == null )
        {
            return;
        }

        // Arrow one is the low-end arrow when horizontal but the top arrow when vertical, so the
        // tests are swapped: at 0.1 the horizontal arrow one hides, but the vertical arrow two
        // hides; at 0.5 both stay visible.
        if ( m_Direction == LayoutRule.Direction.Horizontal )
        {
            m_Arrow_one.gameObject.SetActive( offest > 0.15 );
            m_Arrow_two.gameObject.SetActive( offest < 0.95 );
        }
        else if(m_Direction == LayoutRule.Direction.Vertical)
        {
            if( offest >= 0.95 )
            {
                m_Arrow_one.gameObject.SetActive(false);
            }
            else
            {
                m_Arrow_one.gameObject.SetActive(true);
            }

            if( offest <= 0.15 )
            {
                m_Arrow_two.gameObject.SetActive(false);
            }
            else
            {
                m_Arrow_two.gameObject.SetActive(true);
            }
        }
    }
}
