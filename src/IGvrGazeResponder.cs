using UnityEngine;

/// @ingroup PointerHelpers
/// Handles gaze actions.
public interface IGvrGazeResponder {
  /// Called when the user is looking on a valid GameObject.
  void OnGazeEnter();

  /// Called when the user stops looking on the GameObject, after OnGazeEnter
  /// was already called.
  void OnGazeExit();

  /// Called when the trigger event is initiated by this EventSystem.
  void OnGazeTrigger();
}
