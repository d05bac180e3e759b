/*
 * Defines the contract for a pointer. It is notified when the input module is enabled or disabled,
 * receives target enter, hover, exit and click events, and reports its reach, transform and radii.
 */
using UnityEngine;

/// @ingroup PointerHelpers
/// Generic gaze-related user action provider.
public interface IGvrPointer {
  /// Basic properties.
  void OnInputModuleEnabled();
  void OnInputModuleDisabled();
  void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition,
                      Ray intersectionRay, bool isInteractive);
  void OnPointerHover(GameObject targetObject, Vector3 intersectionPosition,
                      Ray intersectionRay, bool isInteractive);
  void OnPointerExit(GameObject targetObject);
  void OnPointerClickDown();
  void OnPointerClickUp();

  float GetMaxPointerDistance();
  Transform GetPointerTransform();
  void GetPointerRadius(out float innerRadius, out float outerRadius);
}
