/*
 * A pooled list cell that stores the data index it shows; when it is clicked it invokes onClick
 * with that index, and it stays -1 until a list assigns an index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using LuaInterface;

public class TableViewCell : MonoBehaviour, IPointerClickHandler
{
	[SerializeField]
	int m_Index = -1;
	
	[SerializeField]
	public CellEvent onClick = new CellEvent();

	private float m_Offest = -10;

	public bool bHasSlibe = false;

	public int index
	{
		set
		{
			m_Index = value;
		}

		get { return m_Index; }
	}

	public float offest
	{
		set
		{
			m_Offest = value;
		}
		get
		{
			return m_Offest;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		onClick.Invoke(m_Index);
	}

	[Serializable]
	public class CellEvent : UnityEvent<int>
	{}
}
