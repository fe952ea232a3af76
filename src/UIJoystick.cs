/*
 * A UI panel that turns a drag into direction events. Beginning a drag records the pointer
 * position, each drag step reports the unit vector from that start to the current position, and
 * ending the drag fires its own event. Open and Close switch the object's active state.
 */
using System;
using MiniFramework;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIJoystick : UIPanel, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public event Action OnBeginDragHandler;
    public event Action<Vector2> OnDragHandler;
    public event Action OnEndDragHandler;

    private Vector2 startPos;

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos = eventData.position;
        OnBeginDragHandler?.Invoke();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // When the pointer is back at its start, the difference is zero and normalized gives zero.
        OnDragHandler?.Invoke((eventData.position - startPos).normalized);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        OnEndDragHandler?.Invoke();
    }

    public override void Open()
    {
        gameObject.SetActive(true);
    }

    public override void Close()
    {
        gameObject.SetActive(false);
    }

    public override void Refresh()
    {
    }
}
