using UnityEngine;
using UnityEngine.EventSystems;

/// Handles hover actions sent by the pointer system.
public interface IGvrPointerHoverHandler : IEventSystemHandler {
  /// <summary>
  /// Being an IEventSystemHandler lets ExecuteEvents dispatch this call to components.
  /// </summary>
  void OnGvrPointerHover(PointerEventData eventData);
}
