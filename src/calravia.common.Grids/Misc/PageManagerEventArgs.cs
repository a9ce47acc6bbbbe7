/*
 * Carries a selected id and a page title as public fields for page-related event handlers.
 */
using System;

namespace calravia.common.Grids.Misc
{
  public class PageManagerEventArgs : EventArgs
  {
    public int SelectedId;
    public string PageTitle;

    public PageManagerEventArgs(int selectedId, string pageTitle)
    {
      this.SelectedId = selectedId;
      this.PageTitle = pageTitle;
    }
  }
}
