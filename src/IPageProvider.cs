using UnityEngine;

/// Provides the pages shown in a paged scroll view.
public interface IPageProvider {
  /// Space between neighbouring pages.
  float GetSpacing();

  /// Number of pages available.
  int GetNumberOfPages();

  /// Returns the page for the given index.
  RectTransform ProvidePage(int index);

  /// Called when the page at the given index is no longer shown.
  void RemovePage(int index, RectTransform page);
}
